using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class UpdatesView : RoutableViewBase<UpdatesViewModel>
{
    public UpdatesView()
    {
        InitializeComponent();
    }
}
