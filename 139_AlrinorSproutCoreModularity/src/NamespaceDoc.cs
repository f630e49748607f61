namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Namespace documentation class for the Alrinor.Sprout.Core.Modularity Namespace
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
