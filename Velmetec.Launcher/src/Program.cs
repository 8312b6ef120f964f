using System;
using System.Linq;
using System.Threading;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Threading;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views;

namespace Velmetec.Launcher;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        try
        {
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }
        catch (Exception ex) when (Application.Current?.ApplicationLifetime != null)
        {
            // An unhandled error ends the launcher's main loop: the crash window takes the place of its windows until
            // it is closed.
            foreach (Window window in GlobalStatic.Desktop.Windows.ToArray())
            {
                window.Hide();
            }
            CrashWindow crashWindow = new() { DataContext = new CrashWindowViewModel(ex) };
            using CancellationTokenSource closed = new();
            crashWindow.Closed += (_, _) => closed.Cancel();
            crashWindow.Show();
            Dispatcher.UIThread.MainLoop(closed.Token);
        }
    }

    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>().UsePlatformDetect().LogToTrace();
}
