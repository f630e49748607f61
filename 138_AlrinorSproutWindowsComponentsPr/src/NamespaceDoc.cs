namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Class for NameSpace documentation
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
