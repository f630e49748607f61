namespace Alrinor.Sprout.Windows.UserControls.TaskDialog
{
    /// <summary>
    /// Holds no members; the class exists only to carry documentation for this namespace.
    /// </summary>
    internal class NamespaceDoc
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="NamespaceDoc" /> class.
        /// </summary>
        public NamespaceDoc()
        {
        }
    }
}
