// Stands in for Telerik.Windows.Controls.GridView.GridViewDataControl of Telerik UI for WPF: the grid base that holds the columns.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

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
        /// Gets the items the grid shows, read from its items source.
        /// </summary>
        public IList<object> Items => this.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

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
