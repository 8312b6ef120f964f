using System;
using System.Threading.Tasks;
using Avalonia.Controls.Notifications;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace Velmetec.Launcher.Models.Design;

/// <summary>
///     A notice of the launcher; closing it plays the dismiss animation, then removes it.
/// </summary>
public partial class NotificationItem(string message, NotificationType type, Action<NotificationItem> remove) : ObservableObject
{
    public string Message { get; } = message;

    public NotificationType Type { get; } = type;

    [ObservableProperty]
    private bool dismissed;

    [RelayCommand]
    private async Task CloseAsync()
    {
        Dismissed = true;
        await Task.Delay(200);
        remove(this);
    }
}
