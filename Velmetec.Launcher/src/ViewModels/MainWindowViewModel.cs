using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public partial class MainWindowViewModel : ViewModelBase
{
    [ObservableProperty]
    private ViewModelBase? activeViewModel;

    [ObservableProperty]
    private bool updateAvailable;

    private readonly BlogViewModel blog = new();
    private readonly CommunityViewModel community = new();
    private readonly LaunchGameViewModel launchGame;
    private readonly NotificationsViewModel notifications;
    private readonly OptionsViewModel options;
    private readonly UpdatesViewModel updates;

    private bool closeConfirmed;

    public MainWindowViewModel()
    {
        launchGame = new LaunchGameViewModel(this);
        Servers = new ServersViewModel(this);
        updates = new UpdatesViewModel(this);
        notifications = new NotificationsViewModel(this);
        options = new OptionsViewModel(this);
        ActiveViewModel = launchGame;
        _ = updates.CheckAsync();
        _ = blog.LoadAsync();
    }

    public LauncherConfig Config { get; } = LauncherConfig.Load();

    public ObservableCollection<NotificationItem> Notifications { get; } = [];

    public ServersViewModel Servers { get; }

    /// <summary>
    ///     Raises a notice, which pops up and stays listed until it is closed.
    /// </summary>
    public void Notify(NotificationType type, string message) => Notifications.Add(new NotificationItem(message, type, item => Notifications.Remove(item)));

    [RelayCommand]
    private void OpenLaunchGameView() => ActiveViewModel = launchGame;

    [RelayCommand]
    private void OpenServersView() => ActiveViewModel = Servers;

    [RelayCommand]
    private void OpenCommunityView() => ActiveViewModel = community;

    [RelayCommand]
    private void OpenBlogView() => ActiveViewModel = blog;

    [RelayCommand]
    private void OpenUpdatesView() => ActiveViewModel = updates;

    [RelayCommand]
    private void OpenNotificationsView() => ActiveViewModel = notifications;

    [RelayCommand]
    private void OpenOptionsView() => ActiveViewModel = options;

    /// <summary>
    ///     Asks before the window closes while servers are online; Yes stops them and closes.
    /// </summary>
    [RelayCommand]
    private async Task ClosingAsync(WindowClosingEventArgs args)
    {
        PersistentServerViewModel[] online = Servers.Servers.Where(server => server.IsOnline).ToArray();
        if (closeConfirmed || online.Length == 0)
        {
            return;
        }
        args.Cancel = true;
        DialogBoxViewModel dialog = await GlobalStatic.ShowDialogAsync(new DialogBoxViewModel
        {
            Title = "Servers are still running",
            Description = $"{string.Join(", ", online.Select(server => server.Name))} will stop if you close Velmetec. Stop them and close?",
            PressedButton = ButtonOptions.YesNo
        });
        if (dialog.PressedButton != ButtonOptions.Yes)
        {
            return;
        }
        foreach (PersistentServerViewModel server in online)
        {
            server.StopCommand.Execute(null);
        }
        closeConfirmed = true;
        GlobalStatic.Desktop.MainWindow?.Close();
    }
}
