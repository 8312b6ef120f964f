using Avalonia.Controls.Notifications;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public partial class OptionsViewModel(MainWindowViewModel main) : ViewModelBase
{
    [ObservableProperty]
    private string? gamePath = main.Config.GamePath;

    /// <summary>
    ///     Keeps the game folder for the next start, once it is seen to hold the game.
    /// </summary>
    [RelayCommand]
    private void Save()
    {
        if (!GameInstallation.IsValid(GamePath))
        {
            main.Notify(NotificationType.Error, $"{GameInstallation.GameExe} is not in the folder '{GamePath}'");
            return;
        }
        main.Config.GamePath = GamePath;
        main.Config.Save();
        main.Notify(NotificationType.Success, "The game folder is saved");
    }
}
