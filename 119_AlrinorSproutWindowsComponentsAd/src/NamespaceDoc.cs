namespace Alrinor.Sprout.Windows.Components.Adjustment
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This class contains XML documentation at the namespace level.
    /// </summary>
    internal class NamespaceDoc
    {
        #region Public Constructors
        /// <summary>Initializes a new instance of the <see cref="NamespaceDoc" /> class.</summary>
        public NamespaceDoc()
        {
        }
        #endregion
    }
}
