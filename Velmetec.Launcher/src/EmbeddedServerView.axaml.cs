using Avalonia.Controls;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class EmbeddedServerView : RoutableViewBase<ViewModels.EmbeddedServerViewModel>
{
    public EmbeddedServerView()
    {
        InitializeComponent();
    }

    private void ItemsControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (e.WidthChanged)
        {
            // Width only ever grows, so it does not shrink when wide virtualized lines scroll
            // away.
            ItemsControl.MinWidth = ItemsControl.Bounds.Width;
        }
    }
}
