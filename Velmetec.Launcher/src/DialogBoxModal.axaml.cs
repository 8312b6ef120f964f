using Velmetec.Launcher.Models.Attributes;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

[ModalForViewModel(typeof(DialogBoxViewModel))]
public partial class DialogBoxModal : ModalBase
{
    public DialogBoxModal()
    {
        // Loads the paired XAML, whose compiled bindings expect a DialogBoxViewModel.
        InitializeComponent();
    }
}
