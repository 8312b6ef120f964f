using System.Collections.ObjectModel;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public class NotificationsViewModel(MainWindowViewModel main) : ViewModelBase
{
    public ObservableCollection<NotificationItem> Notifications => main.Notifications;
}
