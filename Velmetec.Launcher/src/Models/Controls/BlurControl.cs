using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using SkiaSharp;

namespace Velmetec.Launcher.Models.Controls;

/// <summary>
///     Blurs what lies behind its child.
/// </summary>
public class BlurControl : Decorator
{
    public static readonly StyledProperty<double> BlurStrengthProperty = AvaloniaProperty.Register<BlurControl, double>(nameof(BlurStrength));

    static BlurControl() => AffectsRender<BlurControl>(BlurStrengthProperty);

    public double BlurStrength
    {
        get => GetValue(BlurStrengthProperty);
        set => SetValue(BlurStrengthProperty, value);
    }

    public override void Render(DrawingContext context) =>
        context.Custom(new BackdropFilterOperation(new Rect(Bounds.Size), SKImageFilter.CreateBlur((float)BlurStrength, (float)BlurStrength)));
}
