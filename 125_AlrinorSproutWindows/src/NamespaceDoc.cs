namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Documentation anchor for the namespace.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
