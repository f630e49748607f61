namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
