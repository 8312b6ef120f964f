using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;
using Velmetec.Model.Core;

namespace Velmetec.Launcher.ViewModels;

public partial class UpdatesViewModel(MainWindowViewModel main) : ViewModelBase
{
    [ObservableProperty]
    private string? latestVersion;

    [ObservableProperty]
    private string message = "Checking for updates...";

    public string Version => VelmetecEnvironment.Version;

    public string DownloadUrl => $"{GlobalStatic.WebAddress}/download";

    /// <summary>
    ///     Asks the website for the latest launcher version; the Updates badge shows when it is newer than this one.
    /// </summary>
    public async Task CheckAsync()
    {
        if (await GlobalStatic.TryGetWebJsonAsync<Dictionary<string, string>>("version.json") is not { } latest)
        {
            Message = GlobalStatic.WebsiteUnreachable;
            return;
        }
        LatestVersion = latest["version"];
        main.UpdateAvailable = System.Version.Parse(LatestVersion) > System.Version.Parse(Version);
        Message = main.UpdateAvailable ? "A new version of Velmetec is available." : "Velmetec is up to date.";
    }
}
