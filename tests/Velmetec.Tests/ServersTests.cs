/*
 * Exercises the servers part of the launcher through view-model commands, against files in the
 * shared test data folder and the server program named by VELMETEC_SERVER. Modals are reached with
 * TestApp.Modal, and effects that land asynchronously, such as commands becoming executable again,
 * status changes and output lines, are polled with TestApp.WaitFor. Persistence is checked by
 * loading a fresh MainWindowViewModel or PersistentServerViewModel from the same folder. Servers
 * made by one test stay on disk for the next, so counts are taken relative to what is already
 * listed.
 */
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.ViewModels.Abstract;
using Velmetec.Launcher.Views;
using Velmetec.Model.DataStructures.GameLogic;

namespace Velmetec.Tests;

public class ServersTests
{
    [AvaloniaFact]
    public void CreateRefusesAnEmptyNameAndListsTheNewServer()
    {
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        // Servers created by earlier tests persist in the shared folder, so the count is measured
        // first.
        int listed = main.Servers.Servers.Count;
        main.Servers.CreateServerCommand.Execute(null);
        // Back leaves without creating; waiting until CreateServerCommand can execute again marks
        // the dialog as finished before the count is compared.
        TestApp.Modal<CreateServerViewModel>().BackCommand.Execute(null);
        TestApp.WaitFor(() => main.Servers.CreateServerCommand.CanExecute(null));
        Assert.Equal(listed, main.Servers.Servers.Count);

        main.Servers.CreateServerCommand.Execute(null);
        CreateServerViewModel create = TestApp.Modal<CreateServerViewModel>();
        // Null, empty and whitespace-only names each keep Create disabled.
        foreach (string? name in new[] { null, "", "   " })
        {
            create.Name = name;
            Assert.False(create.CreateCommand.CanExecute(null));
        }
        // The trailing space is trimmed: the server is found as "Reef", and "Reef" is later
        // refused as a duplicate.
        create.Name = "Reef ";
        create.SelectedGameMode = SubnauticaGameMode.CREATIVE;
        create.CreateCommand.Execute(null);
        TestApp.WaitFor(() => main.Servers.Servers.Count == listed + 1);
        // A new MainWindowViewModel reloads the list from disk, proving the game mode was saved.
        Assert.Equal(SubnauticaGameMode.CREATIVE, new MainWindowViewModel().Servers.Servers.Single(server => server.Name == "Reef").Settings.GameMode);

        main.Servers.CreateServerCommand.Execute(null);
        create = TestApp.Modal<CreateServerViewModel>();
        create.Name = "Reef";
        Assert.False(create.CreateCommand.CanExecute(null));
        // Closing this modal matters because Modal uses Single, so a leftover create window would
        // make a later lookup throw.
        create.BackCommand.Execute(null);
    }

    [AvaloniaFact]
    public void EditorSavesTheSettingsToTheServersFileAndBackLeavesThem()
    {
        (MainWindow window, MainWindowViewModel main) = TestApp.ShowMainWindow();
        PersistentServerViewModel server = PersistentServerViewModel.Create("Kelp", SubnauticaGameMode.SURVIVAL);
        // The manage page replaces the active view, yet navigation keeps "Servers" checked.
        main.Servers.ManageServerCommand.Execute(server);
        ManageServerViewModel manage = Assert.IsType<ManageServerViewModel>(main.ActiveViewModel);
        Dispatcher.UIThread.RunJobs();
        Assert.Equal("Servers", LauncherTests.CheckedItem(window));

        manage.EditSettingsCommand.Execute(null);
        ObjectPropertyEditorViewModel editor = TestApp.Modal<ObjectPropertyEditorViewModel>();
        // The later Zip relies on this field order, and every field must carry a description.
        Assert.Equal(["GameMode", "Seed", "IsEmbedded", "ServerPort", "SaveInterval"], editor.Fields.Select(field => field.PropertyInfo.Name));
        Assert.All(editor.Fields, field => Assert.False(string.IsNullOrEmpty(field.Description)));
        // Fields[1] is Seed; going back discards the edit, so reloading the folder still shows an
        // empty seed.
        editor.Fields[1].Value = "discarded";
        editor.GoBackCommand.Execute(null);
        Assert.Equal("", new PersistentServerViewModel(server.Folder).Settings.Seed);

        manage.EditSettingsCommand.Execute(null);
        editor = TestApp.Modal<ObjectPropertyEditorViewModel>();
        // The port and interval are given as decimals and expected back as int 12000 and float
        // 5.5, so saving converts each value to its property's type.
        object[] values = [SubnauticaGameMode.HARDCORE, "deep", false, 12000m, 5.5m];
        foreach ((EditorField field, object value) in editor.Fields.Zip(values))
        {
            field.Value = value;
        }
        editor.SaveCommand.Execute(null);
        // Saving runs asynchronously; IsBusy clearing marks it done before the folder is read.
        TestApp.WaitFor(() => !editor.IsBusy);
        var saved = new PersistentServerViewModel(server.Folder).Settings;
        Assert.Equal((SubnauticaGameMode.HARDCORE, "deep", false, 12000, 5.5f), (saved.GameMode, saved.Seed, saved.IsEmbedded, saved.ServerPort, saved.SaveInterval));

        manage.BackCommand.Execute(null);
        Assert.IsType<ServersViewModel>(main.ActiveViewModel);
    }

    [AvaloniaFact]
    public void StartedServerIsStartingThenOnlineUntilItStops()
    {
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        // Status reads "Starting" right after Execute, with the console open for that same entry,
        // and turns "Online" later; stopping reads "Stopping" at once, then "Offline".
        PersistentServerViewModel server = PersistentServerViewModel.Create("Trench", SubnauticaGameMode.SURVIVAL);
        main.Servers.StartServerCommand.Execute(server);
        Assert.Equal("Starting", server.Status);
        Assert.Same(server, Assert.IsType<EmbeddedServerViewModel>(main.ActiveViewModel).ServerEntry);
        TestApp.WaitFor(() => server.Status == "Online");

        server.StopCommand.Execute(null);
        Assert.Equal("Stopping", server.Status);
        TestApp.WaitFor(() => server.Status == "Offline");
    }

    [AvaloniaFact]
    public void ConsoleSendsCommandsWalksTheirHistoryAndTypesTheOutput()
    {
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        PersistentServerViewModel server = PersistentServerViewModel.Create("Vent", SubnauticaGameMode.SURVIVAL);
        server.Settings.ServerPort = 80;
        // Saving before the start writes the port to the server's folder.
        server.SaveSettings();
        main.Servers.StartServerCommand.Execute(server);
        EmbeddedServerViewModel console = Assert.IsType<EmbeddedServerViewModel>(main.ActiveViewModel);
        // Four startup lines are expected: info, debug, warning and info, as the later type list
        // shows.
        TestApp.WaitFor(() => console.ServerOutput.Count == 4);
        // A whitespace-only command adds nothing. "help" adds a COMMAND echo and an INFO_LOG,
        // "dive" an echo and an ERROR_LOG, so the "dive" echo sits at index 6 with a "> " prefix,
        // and the input is cleared after each send.
        foreach (string command in new[] { "   ", "help", "dive" })
        {
            int lines = console.ServerOutput.Count;
            console.ServerCommand = command;
            console.SendServerCommandCommand.Execute(null);
            TestApp.WaitFor(() => console.ServerOutput.Count == (string.IsNullOrWhiteSpace(command) ? lines : lines + 2));
        }
        Assert.Equal(
            [OutputLineType.INFO_LOG, OutputLineType.DEBUG_LOG, OutputLineType.WARNING_LOG, OutputLineType.INFO_LOG, OutputLineType.COMMAND, OutputLineType.INFO_LOG, OutputLineType.COMMAND, OutputLineType.ERROR_LOG],
            console.ServerOutput.Select(line => line.Type));
        Assert.Equal("> dive", console.ServerOutput[6].LogText);
        Assert.Null(console.ServerCommand);

        // Walking back from an empty input gives "dive", then "help", then stays on "help" as the
        // oldest entry; forward gives "dive" and then null past the newest.
        List<string?> walked = [];
        foreach (var step in new[] { console.CommandHistoryGoBackCommand, console.CommandHistoryGoBackCommand, console.CommandHistoryGoBackCommand, console.CommandHistoryGoForwardCommand, console.CommandHistoryGoForwardCommand })
        {
            step.Execute(null);
            walked.Add(console.ServerCommand);
        }
        Assert.Equal(["dive", "help", "help", "dive", null], walked);
        // After stepping back to a history entry, Clear still empties the input.
        console.CommandHistoryGoBackCommand.Execute(null);
        console.ClearServerCommandCommand.Execute(null);
        Assert.Null(console.ServerCommand);

        console.StopServerCommand.Execute(null);
        TestApp.WaitFor(() => !server.IsOnline);
        console.BackCommand.Execute(null);
        Assert.IsType<ServersViewModel>(main.ActiveViewModel);
    }

    [AvaloniaFact]
    public void ClosingWithAServerOnlineAsksWhetherToStopIt()
    {
        (MainWindow window, MainWindowViewModel main) = TestApp.ShowMainWindow();
        PersistentServerViewModel server = PersistentServerViewModel.Create("Abyss", SubnauticaGameMode.SURVIVAL);
        main.Servers.Servers.Add(server);
        main.Servers.StartServerCommand.Execute(server);
        TestApp.WaitFor(() => server.Status == "Online");

        // Closing with a server online opens a dialog whose PressedButton already equals
        // ButtonOptions.YesNo before anything is pressed.
        window.Close();
        DialogBoxViewModel ask = TestApp.Modal<DialogBoxViewModel>();
        Assert.Equal(ButtonOptions.YesNo, ask.PressedButton);
        // No cancels the close; once ClosingCommand can execute again, the window is still visible
        // and the server still online.
        ask.ButtonClickCommand.Execute(ButtonOptions.No);
        TestApp.WaitFor(() => main.ClosingCommand.CanExecute(null));
        Assert.True(window.IsVisible);
        Assert.True(server.IsOnline);

        window.Close();
        // Yes lets the window close and stops the server.
        TestApp.Modal<DialogBoxViewModel>().ButtonClickCommand.Execute(ButtonOptions.Yes);
        TestApp.WaitFor(() => !window.IsVisible && !server.IsOnline);
    }

    [AvaloniaFact]
    public void ServerThatCannotStartShowsTheErrorToCopy()
    {
        (_, MainWindowViewModel main) = TestApp.ShowMainWindow();
        PersistentServerViewModel server = PersistentServerViewModel.Create("Void", SubnauticaGameMode.SURVIVAL);
        // TestApp sets VELMETEC_SERVER once for the run and later tests start servers with it, so
        // the value is saved here and restored in finally. It is pointed at a path under DataHome
        // where nothing is created.
        string? program = Environment.GetEnvironmentVariable("VELMETEC_SERVER");
        Environment.SetEnvironmentVariable("VELMETEC_SERVER", Path.Combine(TestApp.DataHome, "no-server"));
        try
        {
            main.Servers.StartServerCommand.Execute(server);
            // The failure opens a dialog offering Ok and clipboard whose description names the
            // missing program, and the server stays offline.
            DialogBoxViewModel error = TestApp.Modal<DialogBoxViewModel>();
            Assert.Equal(ButtonOptions.OkClipboard, error.PressedButton);
            Assert.Contains("no-server", error.Description);
            Assert.False(server.IsOnline);
            error.ButtonClickCommand.Execute(ButtonOptions.Ok);
        }
        finally
        {
            Environment.SetEnvironmentVariable("VELMETEC_SERVER", program);
        }
    }
}
