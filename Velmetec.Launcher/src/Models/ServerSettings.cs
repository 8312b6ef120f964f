using System.ComponentModel;
using Velmetec.Model.DataStructures.GameLogic;

namespace Velmetec.Launcher.Models;

/// <summary>
///     The settings of a server, kept in its folder; the game server reads them when it starts.
/// </summary>
public class ServerSettings
{
    [Description("The game mode the world is played in")]
    public SubnauticaGameMode GameMode { get; set; }

    [Description("The seed the world is generated from; empty for a random one")]
    public string Seed { get; set; } = "";

    [Description("Runs the server inside the launcher, with its console")]
    public bool IsEmbedded { get; set; } = true;

    [Description("The port players connect to")]
    public int ServerPort { get; set; } = 11000;

    [Description("Minutes between automatic saves of the world")]
    public float SaveInterval { get; set; } = 2.5f;
}
