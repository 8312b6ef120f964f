using Avalonia;
using Avalonia.Headless;
using Velmetec.Launcher;
using Velmetec.Tests;

[assembly: AvaloniaTestApplication(typeof(TestApp))]

namespace Velmetec.Tests;

/// <summary>
///     The launcher's App without a display; its data goes to a folder of its own and its website is not there.
/// </summary>
public static class TestApp
{
    public static readonly string DataHome = Directory.CreateTempSubdirectory("velmetec-tests").FullName;

    public static AppBuilder BuildAvaloniaApp()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome);
        Environment.SetEnvironmentVariable("VELMETEC_WEB", "http://127.0.0.1:9");
        return AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
    }
}
