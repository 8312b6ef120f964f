using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class BlogView : RoutableViewBase<BlogViewModel>
{
    public BlogView()
    {
        InitializeComponent();
    }
}
