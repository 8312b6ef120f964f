namespace Velmetec.Launcher.ViewModels;

/// <summary>
///     The buttons a dialog box shows (Ok, OkClipboard, YesNo), and the one that was pressed (Ok, Yes, No).
/// </summary>
public enum ButtonOptions
{
    Ok,
    OkClipboard,
    YesNo,
    Yes,
    No
}
