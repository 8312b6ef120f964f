using Velmetec.Launcher.Views.Abstract;
using Velmetec.Launcher.ViewModels;

namespace Velmetec.Launcher.Views;

internal partial class LaunchGameView : RoutableViewBase<LaunchGameViewModel>
{
    public LaunchGameView()
    {
        // Loads the paired XAML markup; without this call the view stays empty.
        InitializeComponent();
    }
}
