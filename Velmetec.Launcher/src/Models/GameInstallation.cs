using System.IO;

namespace Velmetec.Launcher.Models;

/// <summary>
///     The store a game installation comes from.
/// </summary>
public enum Platform
{
    NONE,
    STEAM,
    EPIC,
    STANDALONE
}

public static class GameInstallation
{
    public const string GameExe = "Subnautica.exe";

    public static bool IsValid(string? gamePath) => gamePath != null && File.Exists(Path.Combine(gamePath, GameExe));

    /// <summary>
    ///     Tells the store from the files it leaves in the game folder.
    /// </summary>
    public static Platform DetectPlatform(string? gamePath)
    {
        if (!IsValid(gamePath))
        {
            return Platform.NONE;
        }
        if (File.Exists(Path.Combine(gamePath!, "Subnautica_Data", "Plugins", "x86_64", "steam_api64.dll")))
        {
            return Platform.STEAM;
        }
        return Directory.Exists(Path.Combine(gamePath!, ".egstore")) ? Platform.EPIC : Platform.STANDALONE;
    }
}
