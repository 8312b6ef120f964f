using System;
using System.Diagnostics;
using System.IO;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;
using Velmetec.Model.Core;

namespace Velmetec.Launcher.ViewModels;

public partial class CrashWindowViewModel(Exception exception) : ViewModelBase
{
    public string Title => $"{VelmetecEnvironment.AppName} has crashed";

    public string ErrorMessage { get; } = exception.ToString();

    [RelayCommand]
    private void Report() => GlobalStatic.OpenUri($"{GlobalStatic.RepositoryUrl}/issues/new");

    [RelayCommand]
    private void Restart()
    {
        string[] args = Environment.GetCommandLineArgs();
        // Run by 'dotnet', the launcher's assembly is the first argument, which 'dotnet' needs again.
        Process.Start(Environment.ProcessPath!, Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet" ? args : args[1..])?.Dispose();
        Environment.Exit(0);
    }
}
