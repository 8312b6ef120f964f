using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class LibraryView : RoutableViewBase<LibraryViewModel>
{
    public LibraryView()
    {
        // Loads the paired AXAML markup; without it the view renders empty.
        InitializeComponent();
    }
}
