using System;
using System.Globalization;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     The icon of the store a game installation comes from; none when there is no installation.
/// </summary>
public class PlatformToIconConverter : Converter
{
    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
        value is Platform platform and not Platform.NONE ? BitmapAssetValueConverter.Load($"/Assets/Images/store-icons/{platform.ToString().ToLowerInvariant()}.png") : null;
}
