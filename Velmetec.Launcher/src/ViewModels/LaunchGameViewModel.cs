using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;
using Velmetec.Model.Core;

namespace Velmetec.Launcher.ViewModels;

public partial class LaunchGameViewModel(MainWindowViewModel main) : ViewModelBase
{
    public string Version => VelmetecEnvironment.Version;

    public Platform GamePlatform => GameInstallation.DetectPlatform(main.Config.GamePath);

    public string PlatformToolTip => GamePlatform switch
    {
        Platform.STEAM => "Subnautica from Steam",
        Platform.EPIC => "Subnautica from the Epic Games Store",
        Platform.STANDALONE => "Subnautica, standalone",
        _ => "No game folder set"
    };

    public List<Bitmap> GalleryImageSources { get; } = AssetLoader.GetAssets(new Uri("avares://Velmetec.Launcher/Assets/Images/gallery"), null)
                                                                  .Select(uri => new Bitmap(AssetLoader.Open(uri)))
                                                                  .ToList();

    [RelayCommand]
    private Task StartMultiplayerAsync() => StartGameAsync(true);

    [RelayCommand]
    private Task StartSingleplayerAsync() => StartGameAsync(false);

    [RelayCommand]
    private void OpenContributionsOfYear() => GlobalStatic.OpenUri($"{GlobalStatic.RepositoryUrl}/graphs/contributors?from={DateTime.Today.AddYears(-1):yyyy-MM-dd}");

    /// <summary>
    ///     Starts the game from the saved folder. With Velmetec, the game is handed the launcher's folder to load the mod
    ///     from.
    /// </summary>
    private async Task StartGameAsync(bool multiplayer)
    {
        string? gamePath = main.Config.GamePath;
        if (!GameInstallation.IsValid(gamePath))
        {
            await GlobalStatic.ShowDialogAsync(new DialogBoxViewModel { Title = "Game not found", Description = "Set the Subnautica game folder in Options first." });
            return;
        }
        ProcessStartInfo start = new(Path.Combine(gamePath!, GameInstallation.GameExe)) { WorkingDirectory = gamePath };
        if (multiplayer)
        {
            start.ArgumentList.Add("--velmetec");
            start.ArgumentList.Add(AppContext.BaseDirectory);
        }
        Process.Start(start)?.Dispose();
    }
}
