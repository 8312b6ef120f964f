// The plug-in's host, played as BepInEx, Unity and ReShade do it and no more: it finds the class marked BepInPlugin,
// creates it and calls its Update once a frame while the unscaled time advances; ReShade loads the add-on after a
// while; the game goes through the main menu, loading, play and back.
using System.Reflection;
using System.Runtime.InteropServices;
using BepInEx;
using UnityEngine;

Type pluginType = typeof(ReShadeGameOnly.Plugin).Assembly.GetTypes().Single(type => type.GetCustomAttribute<BepInPlugin>() != null);
object plugin = Activator.CreateInstance(pluginType)!;
MethodInfo update = pluginType.GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic)!;

uGUI_MainMenu.main = new uGUI_MainMenu();
Frames("Game: main menu", 35);
NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "ReShadeGameOnly.addon64"));
Frames("ReShade: add-on loaded", 5);
uGUI_MainMenu.main = null;
Player.main = new Player();
WaitScreen.IsWaiting = true;
Frames("Game: loading a world", 5);
WaitScreen.IsWaiting = false;
Frames("Game: playing", 10);
uGUI_MainMenu.main = new uGUI_MainMenu();
Player.main = null;
Frames("Game: main menu", 5);

// Runs frames of half a second for the given time.
void Frames(string state, float seconds)
{
    Console.WriteLine($"[{Time.unscaledTime,5:0.0}s] {state}");
    for (float end = Time.unscaledTime + seconds; Time.unscaledTime < end; Time.unscaledTime += 0.5f)
    {
        update.Invoke(plugin, null);
    }
}
