namespace Alrinor.Sprout.Windows.Controls.Layouts
{
    /// <summary>
    /// The namespace documentation class. This should not be used.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
