namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Namespace documentation.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
