using Avalonia;
using Avalonia.Media;
using Avalonia.Platform;
using Avalonia.Rendering.SceneGraph;
using Avalonia.Skia;
using SkiaSharp;

namespace Velmetec.Launcher.Models.Controls;

/// <summary>
///     Draws what lies under a control once more through an image filter, like a pane of frosted or tinted glass.
/// </summary>
internal sealed class BackdropFilterOperation(Rect bounds, SKImageFilter filter) : ICustomDrawOperation
{
    public Rect Bounds => bounds;

    public bool HitTest(Point p) => false;

    public bool Equals(ICustomDrawOperation? other) => false;

    public void Dispose() => filter.Dispose();

    public void Render(ImmediateDrawingContext context)
    {
        using ISkiaSharpApiLease? lease = context.TryGetFeature<ISkiaSharpApiLeaseFeature>()?.Lease();
        if (lease?.SkSurface is not { } surface)
        {
            return;
        }
        SKCanvas canvas = lease.SkCanvas;
        SKRectI area = SKRectI.Round(canvas.TotalMatrix.MapRect(bounds.ToSKRect()));
        area.Intersect(canvas.DeviceClipBounds);
        using SKImage? backdrop = area.IsEmpty ? null : surface.Snapshot(area);
        if (backdrop == null)
        {
            return;
        }
        using SKPaint paint = new() { ImageFilter = filter };
        canvas.Save();
        canvas.ResetMatrix();
        canvas.ClipRect(area);
        canvas.DrawImage(backdrop, area.Left, area.Top, paint);
        canvas.Restore();
    }
}
