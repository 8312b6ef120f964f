using System;
using System.Globalization;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     True when the value is of the type in the parameter, or derives from it or implements it.
/// </summary>
public class IsTypeConverter : Converter
{
    public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => parameter is Type type && type.IsInstanceOfType(value);
}
