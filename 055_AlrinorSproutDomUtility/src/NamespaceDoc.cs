namespace Alrinor.Sprout.Dom.Utility
{
    /// <summary>
    /// This class is only there to accommodate the &lt;namespacedoc&gt; tag for the documentation.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
