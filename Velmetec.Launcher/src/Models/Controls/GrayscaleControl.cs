using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using SkiaSharp;

namespace Velmetec.Launcher.Models.Controls;

/// <summary>
///     Shows what lies behind it in shades of gray.
/// </summary>
public class GrayscaleControl : Control
{
    private static readonly float[] grayscale =
    [
        0.21f, 0.72f, 0.07f, 0, 0,
        0.21f, 0.72f, 0.07f, 0, 0,
        0.21f, 0.72f, 0.07f, 0, 0,
        0, 0, 0, 1, 0
    ];

    public override void Render(DrawingContext context) =>
        context.Custom(new BackdropFilterOperation(new Rect(Bounds.Size), SKImageFilter.CreateColorFilter(SKColorFilter.CreateColorMatrix(grayscale))));
}
