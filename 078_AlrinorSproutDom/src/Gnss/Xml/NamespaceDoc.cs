namespace Alrinor.Sprout.Dom.Gnss.Xml
{
    /// <summary> 
    /// Namespace documentation for Alrinor.Sprout.Dom.Gnss.Xml 
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
