using System;

namespace Velmetec.Launcher.Models.Design;

/// <summary>
///     A titled web address: a community link, or a blog post with its date.
/// </summary>
public record LinkItem(string Title, string Url, DateTime? Date = null);
