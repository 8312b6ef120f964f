using System;
using System.Collections;
using System.Globalization;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     A collection's count, or the value as a whole number.
/// </summary>
public class ToIntConverter : Converter
{
    public override object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is ICollection collection ? collection.Count : System.Convert.ToInt32(value, culture);
}
