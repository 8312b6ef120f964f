/*
 * Runs the example host program once in a child process and checks its captured console log: the
 * plug-in must not touch effects before the add-on binds, must warn exactly once while waiting,
 * and must switch effects only when the game state changes. The Lazy field shares that single run
 * between both facts.
 */
using System.Diagnostics;

namespace Velmetec.Tests;

/// <summary>
///     The plug-in as its host's example runs it: the add-on loads at 35 s, the game plays from 45 s to 55 s.
/// </summary>
public class PluginTests
{
    /// <summary>
    /// ReadToEnd drains the redirected pipe before WaitForExit, so the child cannot stall on a full
    /// output buffer.
    /// </summary>
    private static readonly Lazy<string[]> output = new(() =>
    {
        using Process host = Process.Start(new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, "ReShadeGameOnly.Example.dll")]) { RedirectStandardOutput = true })!;
        string[] lines = host.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        host.WaitForExit();
        return lines;
    });

    [Fact]
    public void BindsOnlyOnceTheAddOnIsLoadedAndWarnsOnceAfterThirtySeconds()
    {
        // untilBound holds every line before the first "Bound" line, so
        // output.Value[untilBound.Length] is that line, expected to follow the add-on load
        // directly.
        string[] untilBound = output.Value.TakeWhile(line => !line.Contains("Bound")).ToArray();
        Assert.DoesNotContain(untilBound, line => line.Contains("SetEffectsEnabled"));
        Assert.StartsWith("[ 32.0s] [Warning:ReShadeGameOnly] ReShadeGameOnly.addon64 is not loaded.", Assert.Single(output.Value, line => line.Contains("Warning")));
        Assert.Equal("[ 35.0s] ReShade: add-on loaded", untilBound[^1]);
        Assert.Equal("[ 36.0s] [Info:ReShadeGameOnly] Bound to ReShade add-on, effects follow gameplay state", output.Value[untilBound.Length]);
    }

    [Fact]
    public void EffectsAreOnOnlyInPlayAndEachChangeIsReportedOnce()
    {
        // After the filter, effects go off once bound in the menu, stay off while loading since
        // nothing changed, go on for play and off again at the menu.
        Assert.Equal(
        [
            "[  0.0s] Game: main menu", "ReShadeGameOnly.addon64: SetEffectsEnabled(0)", "[ 40.0s] Game: loading a world", "[ 45.0s] Game: playing",
            "ReShadeGameOnly.addon64: SetEffectsEnabled(1)", "[ 55.0s] Game: main menu", "ReShadeGameOnly.addon64: SetEffectsEnabled(0)"
        ], output.Value.Where(line => line.Contains("Game:") || line.Contains("SetEffectsEnabled")));
    }
}
