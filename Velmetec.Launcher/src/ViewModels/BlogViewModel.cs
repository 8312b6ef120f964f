using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public partial class BlogViewModel : ViewModelBase
{
    [ObservableProperty]
    private string? message = "Loading the blog...";

    [ObservableProperty]
    private LinkItem[] posts = [];

    /// <summary>
    ///     Reads the website's posts, newest first.
    /// </summary>
    public async Task LoadAsync()
    {
        if (await GlobalStatic.TryGetWebJsonAsync<LinkItem[]>("blog.json") is not { } read)
        {
            Message = GlobalStatic.WebsiteUnreachable;
            return;
        }
        Posts = read.OrderByDescending(post => post.Date).ToArray();
        Message = null;
    }
}
