using System;
using System.Runtime.InteropServices;
using BepInEx;
using UnityEngine;

namespace ReShadeGameOnly;

// Keeps ReShade effects out of the Subnautica UI. The main menu and the
// load/save screens run in the same process as the game world, so ReShade
// post processing applies to them too. This mod reports "a game is being
// played" to the companion ReShade add-on, which enables effects only when
// that is true.
[BepInPlugin("dormevel.reshadegameonly", "ReShadeGameOnly", "1.0.0")]
public class Plugin : BaseUnityPlugin
{
    // Native function exported by the ReShade add-on, loaded into the game.
    const string AddonModule = "ReShadeGameOnly.addon64";

    const float RetryInterval = 2f;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void SetEffectsEnabledFn(int enabled);

    SetEffectsEnabledFn setEffectsEnabled;

    // The last state reported, so the native call only happens on a change.
    int lastSent = -1;

    float nextLookup;

    bool warned;

    [DllImport("kernel32", CharSet = CharSet.Unicode)]
    static extern nint GetModuleHandle(string moduleName);

    [DllImport("kernel32", CharSet = CharSet.Ansi)]
    static extern nint GetProcAddress(nint module, string procName);

    void Update()
    {
        if (setEffectsEnabled == null && !TryBind()) return;

        // A world exists, everything else (main menu, load/save) is not.
        int enabled = Player.main != null && uGUI_MainMenu.main == null && !WaitScreen.IsWaiting
            ? 1
            : 0;

        if (enabled == lastSent) return;
        lastSent = enabled;
        setEffectsEnabled(enabled);
    }

    bool TryBind()
    {
        if (Time.unscaledTime < nextLookup) return false;
        nextLookup = Time.unscaledTime + RetryInterval;

        nint module = GetModuleHandle(AddonModule);
        nint proc = module == 0 ? 0 : GetProcAddress(module, "SetEffectsEnabled");

        if (proc == 0)
        {
            if (!warned && Time.unscaledTime > 30f)
            {
                warned = true;
                Logger.LogWarning(
                    $"{AddonModule} is not loaded. Install the ReShade build with add-on support and put the add-on next to Subnautica.exe.");
            }
            return false;
        }

        setEffectsEnabled = Marshal.GetDelegateForFunctionPointer<SetEffectsEnabledFn>(proc);
        Logger.LogInfo("Bound to ReShade add-on, effects follow gameplay state");
        return true;
    }
}
