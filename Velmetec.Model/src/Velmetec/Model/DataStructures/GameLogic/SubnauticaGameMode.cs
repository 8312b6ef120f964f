namespace Velmetec.Model.DataStructures.GameLogic;

public enum SubnauticaGameMode
{
    SURVIVAL,
    FREEDOM,
    HARDCORE,
    CREATIVE
}
