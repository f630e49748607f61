namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Namespace documentation for reflector
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
