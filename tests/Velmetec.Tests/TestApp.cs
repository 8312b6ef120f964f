using System.Diagnostics;
using System.Reflection;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Threading;
using Velmetec.Launcher;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views;
using Velmetec.Tests;

[assembly: AvaloniaTestApplication(typeof(TestApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velmetec.Tests;

/// <summary>
///     The launcher's App without a display, as a desktop program; its data goes to a folder of its own, its game
///     server is the stand-in and its website is not there.
/// </summary>
internal static class TestApp
{
    public static readonly string DataHome = Directory.CreateTempSubdirectory("velmetec-tests").FullName;

    /// <summary>
    ///     Where the browser and file manager write down each address they are asked to open.
    /// </summary>
    public static readonly string Opened = Path.Combine(DataHome, "opened.txt");

    public static AppBuilder BuildAvaloniaApp()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome);
        Environment.SetEnvironmentVariable("VELMETEC_WEB", "http://127.0.0.1:9");
        Environment.SetEnvironmentVariable("VELMETEC_SERVER", RepoPath("stubs/server.py"));
        string xdgOpen = Path.Combine(Directory.CreateDirectory(Path.Combine(DataHome, "bin")).FullName, "xdg-open");
        File.WriteAllText(xdgOpen, $"#!/bin/sh\necho \"$1\" >> '{Opened}'\n");
        File.SetUnixFileMode(xdgOpen, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        Environment.SetEnvironmentVariable("PATH", $"{Path.GetDirectoryName(xdgOpen)}:{Environment.GetEnvironmentVariable("PATH")}");
        AppBuilder builder = AppBuilder.Configure<App>().UseSkia().UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false });
        // The test session sets the App up without a lifetime; the launcher runs with the desktop's, which here outlives
        // its windows.
        ClassicDesktopStyleApplicationLifetime lifetime = new() { ShutdownMode = ShutdownMode.OnExplicitShutdown };
        typeof(AppBuilder).GetField("_lifetime", BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(builder, lifetime);
        return builder;
    }

    public static string RepoPath(string path)
    {
        DirectoryInfo folder = new(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(folder.FullName, "Velmetec.slnx")))
        {
            folder = folder.Parent!;
        }
        return Path.Combine(folder.FullName, path);
    }

    /// <summary>
    ///     Shows a new main window, which modals open over.
    /// </summary>
    public static (MainWindow Window, MainWindowViewModel ViewModel) ShowMainWindow()
    {
        MainWindowViewModel viewModel = new();
        MainWindow window = new() { DataContext = viewModel };
        GlobalStatic.Desktop.MainWindow = window;
        window.Show();
        return (window, viewModel);
    }

    /// <summary>
    ///     The view model of the open modal window that shows a <typeparamref name="T" />.
    /// </summary>
    public static T Modal<T>()
    {
        WaitFor(() => GlobalStatic.Desktop.Windows.Any(window => window.DataContext is T));
        return GlobalStatic.Desktop.Windows.Select(window => window.DataContext).OfType<T>().Single();
    }

    public static void WaitFor(Func<bool> condition)
    {
        Stopwatch waited = Stopwatch.StartNew();
        while (!condition())
        {
            if (waited.Elapsed > TimeSpan.FromSeconds(15))
            {
                throw new TimeoutException();
            }
            Dispatcher.UIThread.RunJobs();
            Thread.Sleep(20);
        }
    }
}
