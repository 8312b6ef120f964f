namespace Velmetec.Launcher.Views;

using Abstract;
using Models.Attributes;
using ViewModels;

[ModalForViewModel(typeof(ObjectPropertyEditorViewModel))]
public partial class ObjectPropertyEditorModal : ModalBase
{
    public ObjectPropertyEditorModal()
    {
        // Loads the AXAML layout; without it the modal shows no fields.
        InitializeComponent();
    }
}
