using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class CommunityView : RoutableViewBase<CommunityViewModel>
{
    public CommunityView()
    {
        InitializeComponent();
    }
}
