using System;
using System.IO;
using System.Text.Json;

namespace Velmetec.Launcher.Models;

/// <summary>
///     The launcher's settings, kept in its folder of the user's application data.
/// </summary>
public class LauncherConfig
{
    public static string DataFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Velmetec");

    public static string ServersFolder => Path.Combine(DataFolder, "servers");

    private static string FilePath => Path.Combine(DataFolder, "settings.json");

    public string? GamePath { get; set; }

    public static LauncherConfig Load() => File.Exists(FilePath) ? JsonSerializer.Deserialize<LauncherConfig>(File.ReadAllText(FilePath))! : new LauncherConfig();

    public void Save()
    {
        Directory.CreateDirectory(DataFolder);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
    }
}
