namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.Controls.GridView;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Implements a grid view column which provides a line thickness selector, <see cref="LineThicknessSelector"/> for editing, and a line thickness control <see cref="LineThicknessControl"/> for display, based on <see cref="GridViewBoundColumnBase"/> base class.
    /// </summary>
    public sealed class LineThicknessColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// Kept as a plain field instead of a dependency property, so the setter raises the change
        /// notification itself and skips it when the same binding instance is assigned again.
        /// </summary>
        private Binding cellVisibilityBinding;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineThicknessColumn"/> class.
        /// </summary>
        public LineThicknessColumn()
        {
            // The column shows a drawn line rather than text, so every filtering entry point is
            // switched off together; turning on only one of these flags would leave a filter UI
            // with no meaningful values.
            this.IsFilterable = false;
            this.ShowDistinctFilters = false;
            this.ShowFieldFilters = false;
            this.ShowFilterButton = false;
        }

        /// <summary>
        /// Gets or sets the binding for the cells visibility.
        /// </summary>
        public Binding CellVisibilityBinding
        {
            get
            {
                return this.cellVisibilityBinding;
            }

            set
            {
                if (object.ReferenceEquals(this.cellVisibilityBinding, value))
                {
                    return;
                }

                this.cellVisibilityBinding = value;
                this.OnPropertyChanged("CellVisibilityBinding");
            }
        }

        /// <summary>
        /// Creates a visual element that will be added to the visual tree and will serve as a cell editor (a control for editing cell's value).
        /// </summary>
        /// <param name="cell">The cell to be edited.</param>
        /// <param name="dataItem">The data item from the current row.</param>
        /// <returns>
        /// Returns a line thickness selector with drop down open.
        /// </returns>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var lineThicknessSelector = new LineThicknessSelector()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                ValueSource = SelectorValueSource.Custom,
                HasLayer = false,
                HasCode = false,
            };

            // Binds straight to the column's data member, so a chosen thickness is written back
            // through that binding.
            lineThicknessSelector.SetBinding(LineThicknessSelector.ThicknessProperty, this.DataMemberBinding);

            // Opens the list as soon as the editor appears, so entering edit mode takes one click
            // instead of two.
            lineThicknessSelector.IsDropDownOpen = true;

            return lineThicknessSelector.WrapWithGrid();
        }

        /// <summary>
        /// Creates a visual element that will be added to the visual tree and will serve as a cell (a control for visually representing the value of a cell) which is not in edit mode.
        /// </summary>
        /// <param name="cell">The cell to be edited.</param>
        /// <param name="dataItem">The data item from the current row.</param>
        /// <returns>
        /// Returns a <see cref="LineThicknessControl"/> as a visual element.
        /// </returns>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Reuses the control already in the cell when the grid recycles it; its bindings are
            // relative to the data context, so they stay valid for the new row.
            LineThicknessControl element = cell.Content as LineThicknessControl;

            if (element == null)
            {
                element = new LineThicknessControl();
                element.SetBinding(LineThicknessControl.ValueProperty, this.DataMemberBinding);
                if (this.CellVisibilityBinding != null)
                {
                    // Visibility is bound only on first creation; a binding assigned after the
                    // cell exists reaches recycled cells only once they are created anew.
                    element.SetBinding(UIElement.VisibilityProperty, this.CellVisibilityBinding);
                }
            }
            else
            {
                // A reused control keeps its old size, so measuring again lets it fit the new
                // row's value.
                element.InvalidateMeasure();
            }

            return element;
        }

        /// <summary>
        /// Called when the content of a cell is copied to the clipboard.
        /// </summary>
        /// <param name="item">The item which will be copied.</param>
        /// <param name="cancelledCell">A flag which specifies whether the result to cell's content will be null.</param>
        /// <returns>No content of the line thickness should be copied to clipboard.</returns>
        public override object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
        {
            // Cancelling with a null result leaves this cell's content out of the copied data.
            cancelledCell = true;
            return null;
        }
    }
}
