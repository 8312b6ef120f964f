namespace Velmetec.Launcher.Models.Design;

public enum OutputLineType
{
    INFO_LOG,
    DEBUG_LOG,
    WARNING_LOG,
    ERROR_LOG,
    COMMAND
}
