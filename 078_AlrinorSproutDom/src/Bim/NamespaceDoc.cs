namespace Alrinor.Sprout.Dom.Bim
{
    /// <summary>
    /// This is just a helper class for keeping the intellisense documentation
    /// of namespaces separate from the actual code (which has a lot of template code)
    /// </summary>
    internal class NamespaceDoc { }
}
