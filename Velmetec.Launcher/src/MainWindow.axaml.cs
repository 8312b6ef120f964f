using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Reactive;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

/// <summary>
///     The main window for the Velmetec launcher
/// </summary>
internal partial class MainWindow : WindowEx<MainWindowViewModel>
{
    public MainWindow()
    {
        InitializeComponent();
        // Receives every PointerPressed raised anywhere in the app, not only in this window; Item2
        // holds the event args.
        PointerPressedEvent.Raised.Subscribe(new AnonymousObserver<(object, Avalonia.Interactivity.RoutedEventArgs)>(args =>
        {
            if (args.Item2 is PointerPressedEventArgs
                {
                    // Presses already handled elsewhere are ignored.
                    Handled: false,
                    Source: Control
                    {
                        Tag: string source,
                        Classes: { } classes
                    }
                } pointerArgs)
            {
                // Only a left-button press on a control with the "link" class opens the address
                // stored in its Tag.
                if (pointerArgs.GetCurrentPoint(null).Properties.IsLeftButtonPressed && classes.Contains("link"))
                {
                    GlobalStatic.OpenUri(source);
                    // Marking the press handled keeps later handlers from acting on it.
                    args.Item2.Handled = true;
                }
            }
        }));
    }
}
