using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public partial class ServersViewModel(MainWindowViewModel main) : ViewModelBase, IServerViewModel
{
    public ObservableCollection<PersistentServerViewModel> Servers { get; } = new(Directory.Exists(LauncherConfig.ServersFolder)
        ? Directory.GetDirectories(LauncherConfig.ServersFolder)
                   .Where(folder => File.Exists(Path.Combine(folder, PersistentServerViewModel.SettingsFileName)))
                   .Order()
                   .Select(folder => new PersistentServerViewModel(folder))
        : []);

    [RelayCommand]
    private async Task CreateServerAsync()
    {
        CreateServerViewModel create = await GlobalStatic.ShowDialogAsync(new CreateServerViewModel());
        if (create.CreatedServer is { } server)
        {
            Servers.Add(server);
        }
    }

    /// <summary>
    ///     Shows the console of an online embedded server, else the server's management view.
    /// </summary>
    [RelayCommand]
    private void ManageServer(PersistentServerViewModel server) =>
        main.ActiveViewModel = server.IsOnline && server.IsEmbedded ? new EmbeddedServerViewModel(main, server) : new ManageServerViewModel(main, server);

    [RelayCommand]
    private async Task StartServerAsync(PersistentServerViewModel server)
    {
        try
        {
            server.Start();
        }
        catch (Win32Exception ex)
        {
            await GlobalStatic.ShowDialogAsync(new DialogBoxViewModel { Title = $"Unable to start {server.Name}", Description = ex.ToString(), PressedButton = ButtonOptions.OkClipboard });
            return;
        }
        if (server.IsEmbedded)
        {
            ManageServer(server);
        }
    }
}
