namespace Alrinor.Sprout.Dom.Coding
{
    /// <summary>
    /// The Code Expression Document
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
