using System;
using Avalonia.Controls;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.Views.Abstract;

/// <summary>
///     A window shown as a dialog over the main window (see GlobalStatic.ShowDialogAsync); its view model closes it.
/// </summary>
public abstract class ModalBase : Window
{
    protected ModalBase() => WindowStartupLocation = WindowStartupLocation.CenterOwner;

    protected override Type StyleKeyOverride => typeof(Window);

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        if (DataContext is ModalViewModelBase viewModel)
        {
            viewModel.CloseRequested += Close;
        }
    }
}
