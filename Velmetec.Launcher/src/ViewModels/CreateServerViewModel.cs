using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.ViewModels.Abstract;
using Velmetec.Model.DataStructures.GameLogic;

namespace Velmetec.Launcher.ViewModels;

public partial class CreateServerViewModel : ModalViewModelBase
{
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(CreateCommand))]
    private string? name;

    [ObservableProperty]
    private SubnauticaGameMode selectedGameMode;

    public PersistentServerViewModel? CreatedServer { get; private set; }

    [RelayCommand]
    private void Back() => Close();

    [RelayCommand(CanExecute = nameof(CanCreate))]
    private void Create()
    {
        CreatedServer = PersistentServerViewModel.Create(Name!.Trim(), SelectedGameMode);
        Close();
    }

    /// <summary>
    ///     A server's name names its folder: an empty one, one already taken, or one a folder can't have is refused.
    /// </summary>
    private bool CanCreate() => !string.IsNullOrWhiteSpace(Name) && Name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && !Directory.Exists(Path.Combine(LauncherConfig.ServersFolder, Name.Trim()));
}
