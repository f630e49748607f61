namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// Class for adding namespace level comments.
    /// </summary>
    class NamespaceDoc
    {
        /// <summary>
        /// Empty constructor; the class holds no state and declares no members.
        /// </summary>
        public NamespaceDoc()
        {
        }
    }
}
