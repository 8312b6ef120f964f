using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public partial class ManageServerViewModel(MainWindowViewModel main, PersistentServerViewModel server) : ViewModelBase, IServerViewModel
{
    public PersistentServerViewModel Server { get; } = server;

    [RelayCommand]
    private void Back() => main.ActiveViewModel = main.Servers;

    [RelayCommand]
    private Task EditSettingsAsync() => GlobalStatic.ShowDialogAsync(new ObjectPropertyEditorViewModel($"{Server.Name} settings", Server.Settings, Server.SaveSettings));
}
