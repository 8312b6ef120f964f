using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public class CommunityViewModel : ViewModelBase
{
    public LinkItem[] Links { get; } =
    [
        new("Discord", "discord.example/velmetec"),
        new("GitHub", GlobalStatic.RepositoryUrl),
        new("Wiki", "wiki.example"),
        new("Reddit", "reddit.example/r/velmetec"),
        new("YouTube", "youtube.example/@velmetec")
    ];
}
