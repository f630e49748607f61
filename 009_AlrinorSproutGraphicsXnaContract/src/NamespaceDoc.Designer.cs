namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    /// <summary>
    /// Holds the documentation of this namespace.
    /// </summary>
    internal class NamespaceDoc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceDoc"/> class.
        /// </summary>
        public NamespaceDoc()
        {
        }
    }
}
