namespace Microsoft.CodeAnalysis
{

    /// <summary>
    /// A bodyless marker that can go on any target and is left out of coverage.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
