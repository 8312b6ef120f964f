using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class NotificationsView : RoutableViewBase<NotificationsViewModel>
{
    public NotificationsView()
    {
        InitializeComponent();
    }
}
