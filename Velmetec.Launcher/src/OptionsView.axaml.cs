using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal partial class OptionsView : RoutableViewBase<OptionsViewModel>
{
    public OptionsView()
    {
        InitializeComponent();
    }
}
