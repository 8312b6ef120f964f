using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Avalonia.Media.Imaging;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Model.DataStructures.GameLogic;

namespace Velmetec.Launcher.ViewModels.Abstract;

/// <summary>
///     A server saved in its own folder of the launcher's data, with its settings file, and its game server process
///     while it runs.
/// </summary>
public partial class PersistentServerViewModel : ViewModelBase
{
    public const string SettingsFileName = "server.json";

    private static readonly JsonSerializerOptions jsonOptions = new() { WriteIndented = true, Converters = { new JsonStringEnumConverter() } };

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Status))]
    private bool isOnline;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Status), nameof(IsLoading))]
    private bool isServerClosing;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Status), nameof(IsLoading))]
    private bool isServerStarting;

    private Process? process;

    public PersistentServerViewModel(string folder)
    {
        Folder = folder;
        Settings = JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(SettingsFile), jsonOptions)!;
        string icon = Path.Combine(folder, "servericon.png");
        ServerIcon = File.Exists(icon) ? new Bitmap(icon) : null;
    }

    public string Folder { get; }

    public string Name => Path.GetFileName(Folder);

    public Bitmap? ServerIcon { get; }

    public ServerSettings Settings { get; }

    public bool IsEmbedded => Settings.IsEmbedded;

    public bool IsLoading => IsServerStarting || IsServerClosing;

    public string Status => IsServerStarting ? "Starting" : IsServerClosing ? "Stopping" : IsOnline ? "Online" : "Offline";

    public ObservableCollection<OutputLine> Output { get; } = [];

    /// <summary>
    ///     The game server: the setting VELMETEC_SERVER, else the one next to the launcher.
    /// </summary>
    private static string ServerProgram => Environment.GetEnvironmentVariable("VELMETEC_SERVER") ?? Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "Velmetec.Server.exe" : "Velmetec.Server");

    private string SettingsFile => Path.Combine(Folder, SettingsFileName);

    private static string Timestamp => $"[{DateTime.Now:HH:mm:ss}] ";

    public static PersistentServerViewModel Create(string name, SubnauticaGameMode gameMode)
    {
        string folder = Path.Combine(LauncherConfig.ServersFolder, name);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, SettingsFileName), JsonSerializer.Serialize(new ServerSettings { GameMode = gameMode }, jsonOptions));
        return new PersistentServerViewModel(folder);
    }

    public void SaveSettings() => File.WriteAllText(SettingsFile, JsonSerializer.Serialize(Settings, jsonOptions));

    /// <summary>
    ///     Runs the game server on this server's folder. An embedded server's output goes to <see cref="Output" />, and
    ///     it is starting until its first line.
    /// </summary>
    public void Start()
    {
        process = new Process
        {
            StartInfo = new ProcessStartInfo(ServerProgram, [Folder]) { RedirectStandardInput = true, RedirectStandardOutput = IsEmbedded },
            EnableRaisingEvents = true
        };
        process.OutputDataReceived += (_, args) =>
        {
            if (args.Data is { } line)
            {
                Dispatcher.UIThread.Post(() => AddOutput(line));
            }
        };
        process.Exited += (_, _) => Dispatcher.UIThread.Post(() => IsOnline = IsServerStarting = IsServerClosing = false);
        process.Start();
        Output.Clear();
        IsOnline = true;
        IsServerStarting = IsEmbedded;
        if (IsEmbedded)
        {
            process.BeginOutputReadLine();
        }
    }

    public void SendCommand(string command)
    {
        Output.Add(new OutputLine(Timestamp, $"> {command}", OutputLineType.COMMAND));
        process?.StandardInput.WriteLine(command);
    }

    [RelayCommand]
    private void Stop()
    {
        IsServerClosing = true;
        process?.StandardInput.WriteLine("stop");
    }

    [RelayCommand]
    private void OpenWorldFolder() => GlobalStatic.OpenUri(Folder);

    /// <summary>
    ///     Adds a line the server printed, typed by the level marker it begins with.
    /// </summary>
    private void AddOutput(string line)
    {
        IsServerStarting = false;
        OutputLineType type = line.StartsWith("[DEBUG]") ? OutputLineType.DEBUG_LOG :
            line.StartsWith("[WARN]") ? OutputLineType.WARNING_LOG :
            line.StartsWith("[ERROR]") ? OutputLineType.ERROR_LOG : OutputLineType.INFO_LOG;
        Output.Add(new OutputLine(Timestamp, line, type));
    }
}
