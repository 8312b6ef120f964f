using System;
using System.Globalization;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     Trims the white space around a text, both ways.
/// </summary>
public class TrimConverter : Converter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => (value as string)?.Trim();

    public override object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => (value as string)?.Trim();
}
