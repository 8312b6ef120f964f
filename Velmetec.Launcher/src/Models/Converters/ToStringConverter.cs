using System;
using System.Globalization;

namespace Velmetec.Launcher.Models.Converters;

public class ToStringConverter : Converter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value?.ToString();
}
