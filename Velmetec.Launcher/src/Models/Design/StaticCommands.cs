using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels;

namespace Velmetec.Launcher.Models.Design;

public static class StaticCommands
{
    /// <summary>
    ///     Copies the text a window shows to the clipboard; the parameter is a control of that window or its view model.
    /// </summary>
    public static IAsyncRelayCommand<object?> CopyToClipboardCommand { get; } = new AsyncRelayCommand<object?>(async source =>
    {
        Visual? visual = source as Visual ?? GlobalStatic.Desktop.Windows.FirstOrDefault(window => window.DataContext == source);
        string? text = (source is StyledElement element ? element.DataContext : source) switch
        {
            CrashWindowViewModel crash => crash.ErrorMessage,
            DialogBoxViewModel dialog => dialog.Description,
            var other => other?.ToString()
        };
        if (TopLevel.GetTopLevel(visual)?.Clipboard is { } clipboard)
        {
            await clipboard.SetTextAsync(text);
        }
    });
}
