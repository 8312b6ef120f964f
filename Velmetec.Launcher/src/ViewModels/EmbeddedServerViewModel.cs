using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Avalonia.Controls;
using Avalonia.VisualTree;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

/// <summary>
///     The console of an embedded server: its output, and a box for commands with their history.
/// </summary>
public partial class EmbeddedServerViewModel(MainWindowViewModel main, PersistentServerViewModel serverEntry) : ViewModelBase, IServerViewModel
{
    private readonly List<string> history = [];

    private int historyIndex;

    [ObservableProperty]
    private string? serverCommand;

    [ObservableProperty]
    private bool shouldAutoScroll = true;

    public PersistentServerViewModel ServerEntry { get; } = serverEntry;

    public ObservableCollection<OutputLine> ServerOutput => ServerEntry.Output;

    [RelayCommand]
    private void Back() => main.ActiveViewModel = main.Servers;

    [RelayCommand]
    private void SendServerCommand()
    {
        if (string.IsNullOrWhiteSpace(ServerCommand))
        {
            return;
        }
        ServerEntry.SendCommand(ServerCommand);
        history.Add(ServerCommand);
        ClearServerCommand();
    }

    [RelayCommand]
    private void CommandHistoryGoBack(TextBox? textBox) => ShowHistory(historyIndex - 1, textBox);

    [RelayCommand]
    private void CommandHistoryGoForward(TextBox? textBox) => ShowHistory(historyIndex + 1, textBox);

    [RelayCommand]
    private void ClearServerCommand()
    {
        ServerCommand = null;
        historyIndex = history.Count;
    }

    [RelayCommand]
    private void StopServer() => ServerEntry.StopCommand.Execute(null);

    [RelayCommand]
    private void OutputSizeChanged(SizeChangedEventArgs args)
    {
        if (ShouldAutoScroll)
        {
            (args.Source as Control)?.FindAncestorOfType<ScrollViewer>()?.ScrollToEnd();
        }
    }

    /// <summary>
    ///     Puts a sent command back in the box; past the newest, the box is empty.
    /// </summary>
    private void ShowHistory(int index, TextBox? textBox)
    {
        historyIndex = Math.Clamp(index, 0, history.Count);
        ServerCommand = historyIndex < history.Count ? history[historyIndex] : null;
        textBox?.CaretIndex = ServerCommand?.Length ?? 0;
    }
}
