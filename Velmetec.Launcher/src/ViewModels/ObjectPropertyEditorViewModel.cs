using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Velmetec.Launcher.Models.Design;
using Velmetec.Launcher.ViewModels.Abstract;

namespace Velmetec.Launcher.ViewModels;

/// <summary>
///     Edits the public settable properties of an object; Save writes them to it and calls <paramref name="save" />.
/// </summary>
public partial class ObjectPropertyEditorViewModel(string title, object target, Action save) : ModalViewModelBase
{
    [ObservableProperty]
    private bool isBusy;

    public string Title { get; } = title;

    public List<EditorField> Fields { get; } = target.GetType()
                                                     .GetProperties()
                                                     .Where(property => property.CanWrite)
                                                     .Select(property => new EditorField(property, property.GetCustomAttribute<DescriptionAttribute>()?.Description, property.GetValue(target)))
                                                     .ToList();

    [RelayCommand]
    private void GoBack() => Close();

    [RelayCommand]
    private async Task SaveAsync()
    {
        IsBusy = true;
        foreach (EditorField field in Fields)
        {
            field.PropertyInfo.SetValue(target, field.Value);
        }
        await Task.Run(save);
        IsBusy = false;
        Close();
    }
}
