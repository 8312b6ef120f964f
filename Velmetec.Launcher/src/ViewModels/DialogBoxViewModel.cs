using Avalonia.Input;
using Avalonia.Media;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public partial class DialogBoxViewModel : ModalViewModelBase
{
    public string? Title { get; init; }

    public double TitleFontSize { get; init; } = 24;

    public FontWeight TitleFontWeight { get; init; } = FontWeight.Bold;

    public string? Description { get; init; }

    public double DescriptionFontSize { get; init; } = 14;

    public FontWeight DescriptionFontWeight { get; init; } = FontWeight.Normal;

    /// <summary>
    ///     The layout to show; once a button is clicked, the button that was pressed.
    /// </summary>
    public ButtonOptions PressedButton { get; set; } = ButtonOptions.Ok;

    public KeyGesture OkHotKey { get; } = new(Key.Enter);

    public KeyGesture CopyHotKey { get; } = new(Key.C, KeyModifiers.Control);

    public KeyGesture NoHotKey { get; } = new(Key.Escape);

    /// <summary>
    ///     Keeps the button pressed (a button without one is Ok) and closes the dialog.
    /// </summary>
    [RelayCommand]
    private void ButtonClick(ButtonOptions? button)
    {
        PressedButton = button ?? ButtonOptions.Ok;
        Close();
    }
}
