using System;
using Avalonia.Controls;

namespace Velmetec.Launcher.Models.Controls;

/// <summary>
///     A line of a server's console, which can be selected and copied.
/// </summary>
public class ServerOutputSelectableTextBlock : SelectableTextBlock
{
    protected override Type StyleKeyOverride => typeof(SelectableTextBlock);
}
