using System;

namespace Velmetec.Launcher.Models.Attributes;

/// <summary>
///     Marks the modal window that shows a view model of the given type.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ModalForViewModelAttribute(Type viewModelType) : Attribute
{
    public Type ViewModelType { get; } = viewModelType;
}
