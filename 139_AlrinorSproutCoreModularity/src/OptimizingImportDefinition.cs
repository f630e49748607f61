namespace Alrinor.Sprout.Core.Modularity
{
    using System.ComponentModel.Composition.Primitives;

    /// <summary>
    /// An import built in code rather than read from an attributed member, so it carries no
    /// member whose metadata filters could be read.
    /// </summary>
    internal sealed class OptimizingImportDefinition : ImportDefinition
    {
    }
}
