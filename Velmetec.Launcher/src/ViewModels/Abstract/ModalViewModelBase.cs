using System;

namespace Velmetec.Launcher.ViewModels.Abstract;

/// <summary>
///     The view model of a modal window, which closes the window through <see cref="Close" />.
/// </summary>
public abstract class ModalViewModelBase : ViewModelBase
{
    public event Action? CloseRequested;

    protected void Close() => CloseRequested?.Invoke();
}
