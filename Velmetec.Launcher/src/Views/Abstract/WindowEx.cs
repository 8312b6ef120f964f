using System;
using Avalonia.Controls;

namespace Velmetec.Launcher.Views.Abstract;

/// <summary>
///     A launcher window whose DataContext is a <typeparamref name="TViewModel" />.
/// </summary>
public abstract class WindowEx<TViewModel> : Window where TViewModel : class
{
    protected override Type StyleKeyOverride => typeof(Window);
}
