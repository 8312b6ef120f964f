namespace Velmetec.Launcher.Models.Design;

/// <summary>
///     A line of a server's console: one it printed, or a command sent to it.
/// </summary>
public record OutputLine(string Timestamp, string LogText, OutputLineType Type);
