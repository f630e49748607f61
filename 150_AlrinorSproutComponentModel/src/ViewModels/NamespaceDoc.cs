namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    /// <summary>
    /// NamespaceDoc.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
