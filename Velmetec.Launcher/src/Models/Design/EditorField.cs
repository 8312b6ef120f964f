using System;
using System.Reflection;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Velmetec.Launcher.Models.Design;

/// <summary>
///     The value of a property being edited, held until it is saved to the object.
/// </summary>
public partial class EditorField(PropertyInfo propertyInfo, string? description, object? value) : ObservableObject
{
    public PropertyInfo PropertyInfo { get; } = propertyInfo;

    public string? Description { get; } = description;

    public Array? EnumValues { get; } = propertyInfo.PropertyType.IsEnum ? Enum.GetValues(propertyInfo.PropertyType) : null;

    private object? current = value;

    public object? Value
    {
        get => current;
        set
        {
            // A setting of a value type has no empty value: a box that is cleared, or not yet bound, leaves it as it is.
            if (value == null && PropertyInfo.PropertyType.IsValueType)
            {
                return;
            }
            // Number boxes give decimals: the value keeps the property's own type, which also picks its template.
            SetProperty(ref current, value is IConvertible && !PropertyInfo.PropertyType.IsEnum ? Convert.ChangeType(value, PropertyInfo.PropertyType) : value);
        }
    }
}
