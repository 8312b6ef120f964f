using System;
using Avalonia.Controls;
using Avalonia.Data;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.Models.Controls;

/// <summary>
///     The status of the server in its DataContext: offline, starting, online or stopping.
/// </summary>
public class ServerStatusControl : TextBlock
{
    public ServerStatusControl() => Bind(TextProperty, new Binding(nameof(PersistentServerViewModel.Status)));

    protected override Type StyleKeyOverride => typeof(TextBlock);
}
