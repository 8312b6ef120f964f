using Velmetec.Launcher.Models.Utils;
using Velmetec.Launcher.Views.Abstract;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.ViewModels;
using Avalonia.Markup.Xaml;

namespace Velmetec.Launcher.Views;

internal partial class LaunchGameView : RoutableViewBase<LaunchGameViewModel>
{
    public LaunchGameView()
    {
        // Loads the paired XAML markup; without this call the view stays empty.
        InitializeComponent();
    }
}
