namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines methods that can be called from a <see cref="CopyPasteOperationBehavior"/>.
    /// </summary>
    public interface ICopyPastOperationBehaviorTarget
    {
        #region Methods

        /// <summary>
        /// Copy selected rows to clipboard
        /// </summary>
        void CopyRowsToClipboard();

        /// <summary>
        /// Insert rows from clipboard.
        /// </summary>
        void InsertRowFromClipboard();

        /// <summary>
        /// Cut selected rows and copy to clipboard.
        /// </summary>
        void CutRowsAndCopyToClipboard();

        #endregion
    }
}
