/*
 * Drives the launcher's main window headlessly. Each test gets a window from
 * TestApp.ShowMainWindow, acts through view-model commands, then runs the UI dispatcher's queued
 * jobs before reading the visual tree, because bindings and templates only apply once those jobs
 * have run. CheckedItem is also used by the server tests to read which navigation RadioButton is
 * selected. The link test waits on the file that the xdg-open script appends to, not on the UI.
 * The last theory calls EqualityConverter directly, without a window.
 */
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models.Controls;
using Velmetec.Launcher.Models.Converters;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views;
using Velmetec.Model.Core;

namespace Velmetec.Tests;

public class LauncherTests
{
    /// <summary>
    ///     The item of the navigation that is checked.
    /// </summary>
    public static string CheckedItem(Window window) => (string)window.GetVisualDescendants().OfType<RadioButton>().Single(button => button.IsChecked == true).Content!;

    /// <summary>
    /// Each command must swap the content area's child to its view and move the check to the
    /// matching navigation item. Without RunJobs after Execute, Presenter.Child would still hold
    /// the previous view.
    /// </summary>
    [AvaloniaFact]
    public void NavigationShowsEachViewAndChecksItsItem()
    {
        (MainWindow window, MainWindowViewModel main) = TestApp.ShowMainWindow();
        Assert.Equal($"Velmetec - V{VelmetecEnvironment.Version} ({VelmetecEnvironment.GitShortHash})", window.Title);
        Assert.Matches(@"^\d+\.\d+\.\d+\.\d+ [0-9a-f]{7}$", $"{VelmetecEnvironment.Version} {VelmetecEnvironment.GitShortHash}");
        (IRelayCommand Command, Type View, string Item)[] navigation =
        [
            (main.OpenServersViewCommand, typeof(ServersView), "Servers"),
            (main.OpenCommunityViewCommand, typeof(CommunityView), "Community"),
            (main.OpenBlogViewCommand, typeof(BlogView), "Blog"),
            (main.OpenUpdatesViewCommand, typeof(UpdatesView), "Updates"),
            (main.OpenNotificationsViewCommand, typeof(NotificationsView), "Notifications"),
            (main.OpenOptionsViewCommand, typeof(OptionsView), "Options"),
            (main.OpenLaunchGameViewCommand, typeof(LaunchGameView), "Play game")
        ];
        foreach ((IRelayCommand command, Type view, string item) in navigation)
        {
            command.Execute(null);
            Dispatcher.UIThread.RunJobs();
            // Single also pins that exactly one ContentControl carries the "content" class; none
            // or several would throw.
            ContentControl content = window.GetVisualDescendants().OfType<ContentControl>().Single(control => control.Classes.Contains("content"));
            Assert.IsType(view, content.Presenter!.Child);
            Assert.Equal(item, CheckedItem(window));
        }
    }

    [AvaloniaFact]
    public async Task NoticePopsUpWithItsBadgeUntilClosed()
    {
        (MainWindow window, MainWindowViewModel main) = TestApp.ShowMainWindow();
        // The badge is found inside the RadioButton with the "notifications" class and must stay
        // hidden while there are no notices.
        Border badge = window.GetVisualDescendants()
                             .OfType<RadioButton>()
                             .Single(item => item.Classes.Contains("notifications"))
                             .GetVisualDescendants()
                             .OfType<Border>()
                             .Single(border => border.Classes.Contains("notification-badge"));
        Assert.False(badge.IsVisible);

        // A warning notice is expected to yield exactly one Border with the "warning" class and
        // exactly two TextBlocks showing its text.
        main.Notify(NotificationType.Warning, "Low oxygen");
        main.OpenNotificationsViewCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();
        Assert.True(badge.IsVisible);
        Assert.Single(window.GetVisualDescendants().OfType<Border>(), border => border.Classes.Contains("warning"));
        Assert.Equal(2, window.GetVisualDescendants().OfType<TextBlock>().Count(text => text.Text == "Low oxygen"));

        // Awaiting CloseCommand and then running the jobs lets the badge binding update; removing
        // the only notice empties the collection and hides the badge again.
        await main.Notifications.Single().CloseCommand.ExecuteAsync(null);
        Dispatcher.UIThread.RunJobs();
        Assert.Empty(main.Notifications);
        Assert.False(badge.IsVisible);
    }

    [AvaloniaFact]
    public void LinkInRichTextOpensItsAddressOnALeftClick()
    {
        // Only the call's effect is needed, since it sets the desktop main window; the link itself
        // is hosted in a separate bare Window.
        TestApp.ShowMainWindow();
        // The bracketed text becomes a TextBlock with the "link" class showing only that text; the
        // target has no scheme and is expected to reach the opener with https added.
        Window window = new() { Content = new RichTextBlock { Text = "Read [the wiki](wiki.example/servers) first" } };
        window.Show();
        Dispatcher.UIThread.RunJobs();
        TextBlock link = window.GetVisualDescendants().OfType<TextBlock>().Single(text => text.Classes.Contains("link"));
        Assert.Equal("the wiki", link.Text);

        // A left press on the link, as the pointer raises it (headless drawing has no text to hit).
        PointerPointProperties leftButton = new(RawInputModifiers.LeftMouseButton, PointerUpdateKind.LeftButtonPressed);
        link.RaiseEvent(new PointerPressedEventArgs(link, new Pointer(0, PointerType.Mouse, true), window, default, 0, leftButton, KeyModifiers.None));
        // The opener runs as a separate process, so the file is polled. It may already hold
        // addresses from earlier tests, hence Contains rather than equality.
        TestApp.WaitFor(() => File.Exists(TestApp.Opened) && File.ReadAllLines(TestApp.Opened).Contains("https://wiki.example/servers"));
    }

    /// <summary>
    /// Null against null is equal, a value against a null parameter is not, the same enum member is
    /// equal and two different members are not.
    /// </summary>
    [Theory]
    [InlineData(null, null, true)]
    [InlineData("icon", null, false)]
    [InlineData(ButtonOptions.YesNo, ButtonOptions.YesNo, true)]
    [InlineData(ButtonOptions.Ok, ButtonOptions.OkClipboard, false)]
    public void EqualityConverterComparesWithItsParameterOrElseWithNull(object? value, object? parameter, bool equal) =>
        Assert.Equal(equal, new EqualityConverter().Convert(value, typeof(bool), parameter, CultureInfo.InvariantCulture));
}
