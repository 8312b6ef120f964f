using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

public class LibraryViewModel : ViewModelBase;
