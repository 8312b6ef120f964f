namespace Velmetec.Launcher.ViewModels.Abstract;

/// <summary>
///     A view of the Servers tab, which keeps the tab's navigation item checked.
/// </summary>
public interface IServerViewModel;
