using System;
using System.Globalization;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     True when the value equals the parameter; with no parameter, true when the value is null.
/// </summary>
public class EqualityConverter : Converter
{
    public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => Equals(value, parameter);
}
