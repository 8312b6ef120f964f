using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Velmetec.Launcher.ViewModels;
using Velmetec.Launcher.Views.Abstract;

namespace Velmetec.Launcher.Views;

internal class CrashWindow : WindowEx<CrashWindowViewModel>
{
    public CrashWindow()
    {
        InitializeComponent();
    }

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "12.1.6.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
