using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Metadata;

namespace Velmetec.Launcher.Models.Design;

/// <summary>
///     Builds the data with the first of its templates that matches it. With <see cref="UseCache" />, the view built for
///     an object is kept and shown again for it.
/// </summary>
public class MultiDataTemplate : IDataTemplate
{
    private readonly Dictionary<object, Control?> cache = [];

    [Content]
    public List<IDataTemplate> Templates { get; } = [];

    public bool UseCache { get; set; } = true;

    public bool Match(object? data) => Templates.Any(template => template.Match(data));

    public Control? Build(object? param)
    {
        if (UseCache && param != null && cache.TryGetValue(param, out Control? view))
        {
            return view;
        }
        view = Templates.First(template => template.Match(param)).Build(param);
        if (UseCache && param != null)
        {
            cache[param] = view;
        }
        return view;
    }
}
