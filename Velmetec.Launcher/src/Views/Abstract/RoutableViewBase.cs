using System;
using Avalonia.Controls;

namespace Velmetec.Launcher.Views.Abstract;

/// <summary>
///     A view that MainWindow shows for its active <typeparamref name="TViewModel" />.
/// </summary>
public abstract class RoutableViewBase<TViewModel> : UserControl where TViewModel : class
{
    protected override Type StyleKeyOverride => typeof(UserControl);
}
