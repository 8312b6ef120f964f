using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Media;

namespace Velmetec.Launcher.Models.Controls;

/// <summary>
///     An image drawn in the current text colour, so that one icon fits every theme.
/// </summary>
public class RecolorImage : Control
{
    public static readonly StyledProperty<IImage?> SourceProperty = Image.SourceProperty.AddOwner<RecolorImage>();

    static RecolorImage() => AffectsRender<RecolorImage>(SourceProperty);

    public IImage? Source
    {
        get => GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public override void Render(DrawingContext context)
    {
        if (Source is not IImageBrushSource source)
        {
            return;
        }
        Rect bounds = new(Bounds.Size);
        using (context.PushOpacityMask(new ImageBrush(source) { Stretch = Stretch.Uniform }, bounds))
        {
            context.FillRectangle(TextElement.GetForeground(this) ?? Brushes.Black, bounds);
        }
    }
}
