// Stand-in for the plug-in's host: BepInEx (BepInPlugin, BaseUnityPlugin with its Logger), UnityEngine
// (MonoBehaviour, Time.unscaledTime) and the game's Player, uGUI_MainMenu and WaitScreen, with only the members the
// plug-in uses. The host's stand-in (ReShadeGameOnly/example) sets them as the game would.
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) => this.Name = Name;

        public string Name { get; }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected BaseUnityPlugin() => Logger = new Logging.ManualLogSource(((BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin))).Name);

        protected Logging.ManualLogSource Logger { get; }
    }
}

namespace BepInEx.Logging
{
    /// <summary>
    ///     Prints a plug-in's log lines with the game's unscaled time.
    /// </summary>
    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource(string sourceName) => this.sourceName = sourceName;

        public void LogInfo(object data) => Log("Info", data);

        public void LogWarning(object data) => Log("Warning", data);

        private void Log(string level, object data) => Console.WriteLine($"[{UnityEngine.Time.unscaledTime,5:0.0}s] [{level}:{sourceName}] {data}");
    }
}

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public static class Time
    {
        public static float unscaledTime { get; set; }
    }
}

public class Player
{
    public static Player main;
}

public class uGUI_MainMenu
{
    public static uGUI_MainMenu main;
}

public static class WaitScreen
{
    public static bool IsWaiting { get; set; }
}
