using CommunityToolkit.Mvvm.ComponentModel;

namespace Velmetec.Launcher.ViewModels.Abstract;

public abstract class ViewModelBase : ObservableObject;
