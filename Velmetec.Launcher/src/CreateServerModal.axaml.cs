using Velmetec.Launcher.Models.Attributes;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

[ModalForViewModel(typeof(CreateServerViewModel))]
public partial class CreateServerModal : ModalBase
{
    public CreateServerModal()
    {
        // Loads the paired XAML; without it the modal shows nothing.
        InitializeComponent();
    }
}
