using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     A value converter that XAML uses as a markup extension, e.g. <c>Converter={converters:TrimConverter}</c>.
/// </summary>
public abstract class Converter : MarkupExtension, IValueConverter
{
    public override object ProvideValue(IServiceProvider serviceProvider) => this;

    public abstract object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture);

    public virtual object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
}
