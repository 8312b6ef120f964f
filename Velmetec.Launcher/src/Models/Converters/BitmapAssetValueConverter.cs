using System;
using System.Collections.Generic;
using System.Globalization;
using Avalonia.Media.Imaging;
using Avalonia.Platform;

namespace Velmetec.Launcher.Models.Converters;

/// <summary>
///     Loads the bitmap at the asset path in the parameter, or else in the value (e.g. "/Assets/Images/banners/home.png").
/// </summary>
public class BitmapAssetValueConverter : Converter
{
    private static readonly Dictionary<string, Bitmap> cache = [];

    public override object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => (parameter ?? value) is string path ? Load(path) : null;

    public static Bitmap Load(string path)
    {
        if (!cache.TryGetValue(path, out Bitmap? bitmap))
        {
            cache[path] = bitmap = new Bitmap(AssetLoader.Open(new Uri($"avares://Velmetec.Launcher{path}")));
        }
        return bitmap;
    }
}
