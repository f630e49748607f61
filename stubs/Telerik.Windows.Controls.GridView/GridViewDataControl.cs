// Stands in for Telerik.Windows.Controls.GridView.GridViewDataControl of Telerik UI for WPF: the grid base that holds the columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    [ContentProperty("Columns")]
    public abstract class GridViewDataControl : DataControl
    {
        private readonly GridViewColumnCollection columns;

        protected GridViewDataControl()
        {
            this.columns = new GridViewColumnCollection(this);
        }

        public GridViewColumnCollection Columns => this.columns;

        /// <summary>
        /// Raised when a row's details are expanded or collapsed.
        /// </summary>
        public event EventHandler<RowEventArgs> RowIsExpandedChanged;

        /// <summary>
        /// Raised when the user resizes a column; the stand-in lays out no columns, so it never raises it.
        /// </summary>
        public event EventHandler<ColumnWidthChangedEventArgs> ColumnWidthChanged;

        /// <summary>
        /// Raised when a row is activated (double-click or Enter); the stand-in lays out no rows, so it never raises it.
        /// </summary>
        public event EventHandler<RowEventArgs> RowActivated;

        public SelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Gets the row being edited; the stand-in lays out no rows, so there is none.
        /// </summary>
        public GridViewRow RowInEditMode => null;

        public GridViewCellInfo CurrentCellInfo { get; set; }

        /// <summary>
        /// Gets the results of the columns' aggregate functions over the items, as CalculateAggregates last computed them.
        /// </summary>
        public AggregateResultCollection AggregateResults { get; } = new AggregateResultCollection();

        /// <summary>
        /// Computes every column's aggregate functions over the items and replaces the results.
        /// </summary>
        public void CalculateAggregates()
        {
            var results = new List<AggregateResult>();
            foreach (var column in this.Columns)
            {
                foreach (var function in column.AggregateFunctions)
                {
                    results.Add(new AggregateResult(function.FunctionName, function.Calculate(this.Items, item => (column as GridViewBoundColumnBase)?.GetCellContent(item) ?? item)));
                }
            }

            this.AggregateResults.Reset(results);
        }

        /// <summary>
        /// Opens the current cell for editing; the stand-in lays out no cells, so nothing opens.
        /// </summary>
        public bool BeginEdit()
        {
            return false;
        }

        /// <summary>
        /// Cancels the edit of the current row; the stand-in lays out no rows, so there is never an edit to cancel.
        /// </summary>
        public bool CancelEdit()
        {
            return false;
        }

        /// <summary>
        /// Gets the row shown for an item; the stand-in lays out no rows, so there is none.
        /// </summary>
        public GridViewRow GetRowForItem(object item)
        {
            return null;
        }

        /// <summary>
        /// Scrolls an item into view; the stand-in lays out no rows, so there is nothing to scroll.
        /// </summary>
        public void ScrollIntoView(object item)
        {
        }

        /// <summary>
        /// Scrolls an item into view and hands its row to the callback; the stand-in lays out no rows, so the callback gets none.
        /// </summary>
        public void ScrollIntoViewAsync(object item, Action<FrameworkElement> scrollFinishedCallback)
        {
            scrollFinishedCallback?.Invoke(null);
        }

        /// <summary>
        /// Adds the items to the selection.
        /// </summary>
        public void Select(IEnumerable items)
        {
            foreach (var item in items)
            {
                if (!this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Add(item);
                }
            }

            if (this.SelectedItem == null)
            {
                this.SelectedItem = this.SelectedItems.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets the item that has the keyboard focus.
        /// </summary>
        public object CurrentItem { get; set; }

        /// <summary>
        /// Gets or sets the cell that has the keyboard focus.
        /// </summary>
        public GridViewCell CurrentCell { get; set; }

        public bool HasItems => this.Items.Count > 0;

        /// <summary>
        /// Selects every item of the grid.
        /// </summary>
        public void SelectAll()
        {
            this.SelectedItems.Clear();
            foreach (var item in this.Items)
            {
                this.SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Ends the edit of the current cell and keeps its value; the stand-in lays out no cells, so there is never an edit to end.
        /// </summary>
        public bool CommitEdit()
        {
            return true;
        }
    }
}
