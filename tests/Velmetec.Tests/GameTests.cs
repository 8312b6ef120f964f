/*
 * Tests the game folder handling: Options refusing and saving folders, platform detection from
 * marker files, and starting the game with or without Velmetec. A fake game folder holds a shell
 * script, named as the game's executable, that writes its arguments to a file, so a start is
 * checked by reading that file. This needs a Unix system.
 */
using Avalonia.Controls.Notifications;
using Avalonia.Headless.XUnit;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.ViewModels;

namespace Velmetec.Tests;

public class GameTests
{
    /// <summary>
    ///     A new game folder whose Subnautica.exe writes down what it was handed.
    /// </summary>
    private static string GameFolder(out string handed)
    {
        // A random folder name under the test data home keeps each call separate.
        string folder = Directory.CreateDirectory(Path.Combine(TestApp.DataHome, Path.GetRandomFileName())).FullName;
        handed = Path.Combine(folder, "handed.txt");
        string game = Path.Combine(folder, GameInstallation.GameExe);
        // The script writes all its arguments joined by spaces and ending in a newline, so a plain
        // start leaves just a newline.
        File.WriteAllText(game, $"#!/bin/sh\necho \"$*\" > '{handed}'\n");
        File.SetUnixFileMode(game, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        return folder;
    }

    [AvaloniaFact]
    public void OptionsRefuseAFolderWithoutTheGameAndKeepAGoodOne()
    {
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        main.OpenOptionsViewCommand.Execute(null);
        OptionsViewModel options = Assert.IsType<OptionsViewModel>(main.ActiveViewModel);
        string folder = GameFolder(out _);

        // The data home has no game executable, so Save must fail with a single error notice.
        options.GamePath = TestApp.DataHome;
        options.SaveCommand.Execute(null);
        Assert.Equal(NotificationType.Error, main.Notifications.Single().Type);
        // A new MainWindowViewModel reloads the config, which shows what was saved rather than
        // what is in memory.
        Assert.NotEqual(TestApp.DataHome, new MainWindowViewModel().Config.GamePath);

        options.GamePath = folder;
        options.SaveCommand.Execute(null);
        Assert.Equal(NotificationType.Success, main.Notifications.Last().Type);
        Assert.Equal(folder, new MainWindowViewModel().Config.GamePath);
    }

    [Fact]
    public void PlatformIsToldFromTheGameFoldersFiles()
    {
        string folder = GameFolder(out _);
        // The checks go from fewest markers to most: no folder, no executable, the executable
        // alone, then an .egstore folder, then steam_api64.dll, which wins over .egstore.
        Assert.Equal(Platform.NONE, GameInstallation.DetectPlatform(null));
        Assert.Equal(Platform.NONE, GameInstallation.DetectPlatform(TestApp.DataHome));
        Assert.Equal(Platform.STANDALONE, GameInstallation.DetectPlatform(folder));
        Directory.CreateDirectory(Path.Combine(folder, ".egstore"));
        Assert.Equal(Platform.EPIC, GameInstallation.DetectPlatform(folder));
        string plugins = Directory.CreateDirectory(Path.Combine(folder, "Subnautica_Data", "Plugins", "x86_64")).FullName;
        File.WriteAllText(Path.Combine(plugins, "steam_api64.dll"), "");
        Assert.Equal(Platform.STEAM, GameInstallation.DetectPlatform(folder));
    }

    [AvaloniaFact]
    public void GameStartsWithVelmetecOrPlainlyOnceItsFolderIsSet()
    {
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        // Clearing the path in memory makes the first start show the Options dialog.
        main.Config.GamePath = null;
        LaunchGameViewModel launch = Assert.IsType<LaunchGameViewModel>(main.ActiveViewModel);
        launch.StartMultiplayerCommand.Execute(null);
        DialogBoxViewModel dialog = TestApp.Modal<DialogBoxViewModel>();
        Assert.Equal(ButtonOptions.Ok, dialog.PressedButton);
        Assert.Contains("Options", dialog.Description);
        // Pressing with no button closes the dialog as Ok.
        dialog.ButtonClickCommand.Execute(null);

        main.Config.GamePath = GameFolder(out string handed);
        launch.StartMultiplayerCommand.Execute(null);
        // Waits for the script to write something, since the game runs as a separate process.
        TestApp.WaitFor(() => File.Exists(handed) && File.ReadAllText(handed).Length > 0);
        Assert.Equal($"--velmetec {AppContext.BaseDirectory}\n", File.ReadAllText(handed));
        File.Delete(handed);
        launch.StartSingleplayerCommand.Execute(null);
        TestApp.WaitFor(() => File.Exists(handed));
        // After the file is deleted, a plain start must write only the newline, meaning no
        // arguments.
        TestApp.WaitFor(() => File.ReadAllText(handed) == "\n");
    }
}
