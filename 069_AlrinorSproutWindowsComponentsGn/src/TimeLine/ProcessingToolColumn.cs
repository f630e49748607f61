namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;

    /// <summary>
    /// Defines a the <seealso cref="TimeLineView"/>'s the processing tool column.
    /// </summary>
    public sealed class ProcessingToolColumn : GridViewDataColumn
    {
        /// <summary>
        /// Exports the cell clipboard content.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="cancelledCell">if set to <c>true</c> [cancelled cell].</param>
        /// <returns>The row clipboard content.</returns>
        public override object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
        {
            // A hidden column cancels its cell, so only visible columns take part in the copy.
            cancelledCell = !IsVisible;

            // Visible cells still copy as empty text, so the tool column adds no data to the
            // clipboard.
            return string.Empty;
        }



        /// <summary>
        /// Exports the cell content.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The empty content.</returns>
        protected override object GetExportCellContent(object item) => string.Empty;
    }
}
