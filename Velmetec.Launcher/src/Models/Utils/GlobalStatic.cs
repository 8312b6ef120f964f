using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Velmetec.Launcher.Models.Attributes;
using Velmetec.Launcher.ViewModels.Abstract;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Models.Utils;

public static class GlobalStatic
{
    public const string RepositoryUrl = "https://github.com/velmetec/velmetec";

    public const string WebsiteUnreachable = "The Velmetec website cannot be reached.";

    private static readonly HttpClient http = new() { Timeout = TimeSpan.FromSeconds(10) };

    /// <summary>
    ///     The website's base address: the setting VELMETEC_WEB, else the project's site.
    /// </summary>
    public static string WebAddress => (Environment.GetEnvironmentVariable("VELMETEC_WEB") ?? "https://velmetec.example").TrimEnd('/');

    public static IClassicDesktopStyleApplicationLifetime Desktop => (IClassicDesktopStyleApplicationLifetime)Application.Current!.ApplicationLifetime!;

    /// <summary>
    ///     Opens a web address in the browser, or a folder in the file manager. An address without a scheme, as the
    ///     views write them, is a web address.
    /// </summary>
    public static void OpenUri(string uri)
    {
        if (!Uri.TryCreate(uri, UriKind.Absolute, out _))
        {
            uri = $"https://{uri}";
        }
        Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true })?.Dispose();
    }

    /// <summary>
    ///     Shows the modal window marked for the view model's type over the main window, until the view model closes it.
    /// </summary>
    public static async Task<T> ShowDialogAsync<T>(T viewModel) where T : ModalViewModelBase
    {
        Type modalType = typeof(GlobalStatic).Assembly.GetTypes().Single(type => type.GetCustomAttribute<ModalForViewModelAttribute>()?.ViewModelType == typeof(T));
        ModalBase modal = (ModalBase)Activator.CreateInstance(modalType)!;
        modal.DataContext = viewModel;
        await modal.ShowDialog(Desktop.MainWindow!);
        return viewModel;
    }

    /// <summary>
    ///     Reads a JSON file of the website, e.g. "version.json"; null when the website cannot be reached or reads wrong.
    /// </summary>
    public static async Task<T?> TryGetWebJsonAsync<T>(string path)
    {
        try
        {
            return await http.GetFromJsonAsync<T>($"{WebAddress}/{path}");
        }
        catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException or JsonException)
        {
            return default;
        }
    }
}
