using System;
using System.Reflection;

namespace Velmetec.Model.Core;

public static class VelmetecEnvironment
{
    public const string AppName = "Velmetec";

    private static readonly Assembly assembly = typeof(VelmetecEnvironment).Assembly;

    public static string Version { get; } = assembly.GetName().Version?.ToString() ?? "0.0.0.0";

    /// <summary>
    ///     The commit the build was made from, which the SDK puts behind '+' in the informational version.
    /// </summary>
    public static string GitShortHash { get; } = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+') is [_, var hash]
        ? hash[..Math.Min(7, hash.Length)]
        : "unknown";
}
