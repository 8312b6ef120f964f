/*
 * Gives each test its own website: the constructor serves a fresh random folder under DataHome
 * with Python's http.server on a free port and points VELMETEC_WEB at it, and Dispose stops that
 * process and restores the unreachable address TestApp sets. xUnit builds a new instance for each
 * fact, so every fact gets its own folder and server. Tests write JSON files into the folder
 * before the launcher fetches them.
 */
using System.Diagnostics;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views;
using Velmetec.Model.Core;

namespace Velmetec.Tests;

/// <summary>
///     The launcher against a folder served over HTTP on 127.0.0.1, as the website.
/// </summary>
public sealed class WebsiteTests : IDisposable
{
    private readonly string site = Directory.CreateDirectory(Path.Combine(TestApp.DataHome, Path.GetRandomFileName())).FullName;
    private readonly Process server;

    public WebsiteTests()
    {
        // Port 0 lets the system pick a free port, and -u keeps the startup line unbuffered. From
        // that first line the number after " port " is taken, so "... port 40123 (..." gives
        // "40123".
        server = Process.Start(new ProcessStartInfo("python3", ["-u", "-m", "http.server", "0", "--bind", "127.0.0.1", "--directory", site]) { RedirectStandardOutput = true })!;
        string port = server.StandardOutput.ReadLine()!.Split(" port ")[1].Split(' ')[0];
        Environment.SetEnvironmentVariable("VELMETEC_WEB", $"http://127.0.0.1:{port}/");
    }

    public void Dispose()
    {
        server.Kill();
        server.WaitForExit();
        // Restores the address TestApp sets for the run, so later tests again see no website.
        Environment.SetEnvironmentVariable("VELMETEC_WEB", "http://127.0.0.1:9");
    }

    [AvaloniaFact]
    public async Task UpdatesBadgeShowsOnlyForANewerVersion()
    {
        Version current = Version.Parse(VelmetecEnvironment.Version);
        File.WriteAllText(Path.Combine(site, "version.json"), $$"""{"version": "{{current.Major}}.{{current.Minor + 1}}"}""");
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        main.OpenUpdatesViewCommand.Execute(null);
        UpdatesViewModel updates = Assert.IsType<UpdatesViewModel>(main.ActiveViewModel);
        TestApp.WaitFor(() => updates.LatestVersion != null);
        Assert.True(main.UpdateAvailable);

        // The same version and the older "0.9" must both clear the flag; CheckAsync fetches again
        // each time.
        foreach (string latest in new[] { VelmetecEnvironment.Version, "0.9" })
        {
            File.WriteAllText(Path.Combine(site, "version.json"), $$"""{"version": "{{latest}}"}""");
            await updates.CheckAsync();
            Assert.Equal(latest, updates.LatestVersion);
            Assert.False(main.UpdateAvailable);
        }
    }

    [AvaloniaFact]
    public void BlogListsThePostsNewestFirstAndSaysWhenTheWebsiteIsGone()
    {
        // Posts are written out of date order and must be listed newest first by their date field,
        // each link's Tag holding its url.
        File.WriteAllText(Path.Combine(site, "blog.json"), """
            [{"title": "Hello", "url": "https://velmetec.example/blog/1", "date": "2026-01-05"},
             {"title": "Cyclops", "url": "https://velmetec.example/blog/3", "date": "2026-11-20"},
             {"title": "Seamoth", "url": "https://velmetec.example/blog/2", "date": "2026-06-02"}]
            """);
        (MainWindow window, MainWindowViewModel main) = TestApp.ShowMainWindow();
        main.OpenBlogViewCommand.Execute(null);
        BlogViewModel blog = Assert.IsType<BlogViewModel>(main.ActiveViewModel);
        TestApp.WaitFor(() => blog.Posts.Length == 3);
        Dispatcher.UIThread.RunJobs();
        IEnumerable<TextBlock> links = window.GetVisualDescendants().OfType<BlogView>().Single().GetVisualDescendants().OfType<TextBlock>().Where(text => text.Classes.Contains("link"));
        Assert.Equal(["https://velmetec.example/blog/3", "https://velmetec.example/blog/2", "https://velmetec.example/blog/1"], links.Select(link => link.Tag));

        // Stopping the server mid-test leaves VELMETEC_WEB unreachable; a new view model fetches
        // again, so both the blog and updates views must show WebsiteUnreachable and no update be
        // offered.
        Dispose();
        main = new MainWindowViewModel();
        main.OpenBlogViewCommand.Execute(null);
        blog = (BlogViewModel)main.ActiveViewModel!;
        main.OpenUpdatesViewCommand.Execute(null);
        UpdatesViewModel updates = (UpdatesViewModel)main.ActiveViewModel!;
        TestApp.WaitFor(() => blog.Message == GlobalStatic.WebsiteUnreachable && updates.Message == GlobalStatic.WebsiteUnreachable);
        Assert.False(main.UpdateAvailable);
    }
}
