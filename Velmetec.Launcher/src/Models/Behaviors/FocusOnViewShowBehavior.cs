using Avalonia.Controls;
using Avalonia.Xaml.Interactivity;

namespace Velmetec.Launcher.Models.Behaviors;

/// <summary>
///     Gives the control the keyboard focus when its view is shown.
/// </summary>
public class FocusOnViewShowBehavior : Behavior<Control>
{
    protected override void OnLoaded() => AssociatedObject?.Focus();
}
