using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class ServersView : RoutableViewBase<ServersViewModel>
{
    public ServersView()
    {
        // Loads ServersView.axaml; without this call the view renders nothing.
        InitializeComponent();
    }
}
