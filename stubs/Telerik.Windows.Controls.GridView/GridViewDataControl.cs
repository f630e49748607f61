// Stands in for Telerik.Windows.Controls.GridView.GridViewDataControl of Telerik UI for WPF: the grid base that holds the columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
        /// Gets or sets the style of the column header row.
        /// </summary>
        public Style HeaderRowStyle { get; set; }

        /// <summary>
        /// Raised when a row's details are expanded or collapsed.
        /// </summary>
        public event EventHandler<RowEventArgs> RowIsExpandedChanged;

        /// <summary>
        /// Raised before the selection changes; this stand-in lays out no rows, so it raises it for no user click.
        /// </summary>
        public event EventHandler<SelectionChangingEventArgs> SelectionChanging;

        /// <summary>
        /// Raised when the user resizes a column; the stand-in lays out no columns, so it never raises it.
        /// </summary>
        public event EventHandler<ColumnWidthChangedEventArgs> ColumnWidthChanged;

        /// <summary>
        /// Raised when a row is activated (double-click or Enter); the stand-in lays out no rows, so it never raises it.
        /// </summary>
        public event EventHandler<RowEventArgs> RowActivated;

        /// <summary>
        /// Raised when a column's filter asks for its distinct values; the stand-in shows no filters, so it never raises it.
        /// </summary>
        public event EventHandler<GridViewDistinctValuesLoadingEventArgs> DistinctValuesLoading;

        /// <summary>
        /// Raised after the user sorted by a column; the stand-in lays out no column headers, so it never raises it.
        /// </summary>
        public event EventHandler<GridViewSortedEventArgs> Sorted;

        /// <summary>
        /// Raised when the user drags a column to another place; the stand-in lays out no columns, so it never raises it.
        /// </summary>
        public event EventHandler<GridViewColumnEventArgs> ColumnDisplayIndexChanged;

        /// <summary>
        /// Raised for each header cell, row and cell that Export writes.
        /// </summary>
        public event EventHandler<GridViewElementExportingEventArgs> ElementExporting;

        /// <summary>
        /// Raised when the user changes the count of frozen columns; the stand-in lays out no columns, so it never raises it.
        /// </summary>
        public event EventHandler<FrozenColumnsChangedEventArgs> FrozenColumnsChanged;

        /// <summary>
        /// Raised before and after the user drags a column to another place, and for each column the grid generates; the stand-in lays out
        /// and generates no columns, so it never raises them.
        /// </summary>
        public event EventHandler<ColumnReorderingEventArgs> ColumnReordering;

        public event EventHandler<GridViewColumnEventArgs> ColumnReordered;

        public event EventHandler<GridViewAutoGeneratingColumnEventArgs> AutoGeneratingColumn;

        /// <summary>
        /// Raised before the user resizes a column; the stand-in lays out no columns, so it never raises it.
        /// </summary>
        public event EventHandler<ColumnWidthChangingEventArgs> ColumnWidthChanging;

        /// <summary>
        /// Raised when a row is selected or deselected by the user; the stand-in has no rows of its own, so it never raises them.
        /// </summary>
        public event RoutedEventHandler Selected;

        public event RoutedEventHandler Deselected;

        /// <summary>
        /// The widest any column may be unless the column sets its own MaxWidth.
        /// </summary>
        public double MaxColumnWidth { get; set; } = double.PositiveInfinity;

        public SelectionMode SelectionMode { get; set; }

        public int FrozenColumnCount { get; set; }

        /// <summary>
        /// Gets or sets whether the grid makes a column for each property of the items; the stand-in lays out no columns either way.
        /// </summary>
        public bool AutoGenerateColumns { get; set; } = true;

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
        /// Writes the visible columns of the items as text: tab separated, or comma (or the culture's list) separated for CSV,
        /// a header row first when asked. Each row and cell goes through ElementExporting, whose handlers may skip it or change its value.
        /// </summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            var csv = options.Format == ExportFormat.Csv;
            var separator = !csv ? "\t" : (options as GridViewCsvExportOptions)?.UseSystemCultureSeparator == true ? CultureInfo.CurrentCulture.TextInfo.ListSeparator : ",";
            var columns = this.Columns.Where(c => c.IsVisible).OrderBy(c => c.DisplayIndex < 0 ? this.Columns.IndexOf(c) : c.DisplayIndex).ToList();
            using (var writer = new StreamWriter(stream, options.Encoding ?? System.Text.Encoding.UTF8, 1024, true))
            {
                if (options.ShowColumnHeaders)
                {
                    writer.WriteLine(string.Join(separator, columns.Select(c => Quote(this.ExportValue(ExportElement.HeaderCell, c, c.Header), separator, csv))));
                }

                foreach (var item in this.Items)
                {
                    var row = new GridViewElementExportingEventArgs(ExportElement.Row, item, item);
                    this.ElementExporting?.Invoke(this, row);
                    if (row.Cancel)
                    {
                        continue;
                    }

                    writer.WriteLine(string.Join(separator, columns.Select(c => Quote(this.ExportValue(ExportElement.Cell, c, (c as GridViewBoundColumnBase)?.GetCellContent(item)), separator, csv))));
                }
            }
        }

        /// <summary>
        /// Empties the selection.
        /// </summary>
        public void UnselectAll()
        {
            this.SelectedItems.Clear();
            this.SelectedItem = null;
        }

        /// <summary>
        /// The grid's selection model; non-public as in the real control, whose callers reach it by reflection.
        /// </summary>
        internal SelectionModel Selection => new SelectionModel(this);

        internal sealed class SelectionModel
        {
            private readonly GridViewDataControl grid;

            public SelectionModel(GridViewDataControl grid)
            {
                this.grid = grid;
            }

            /// <summary>
            /// Makes the item the only selected one (default options neither extend nor toggle).
            /// </summary>
            public void Select(object item, SelectionModificationOptions options)
            {
                this.grid.SelectedItems.Clear();
                this.grid.SelectedItems.Add(item);
                this.grid.SelectedItem = item;
            }
        }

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

        private string ExportValue(ExportElement element, object context, object value)
        {
            var args = new GridViewElementExportingEventArgs(element, context, value);
            this.ElementExporting?.Invoke(this, args);
            return args.Cancel ? string.Empty : Convert.ToString(args.Value, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static string Quote(string value, string separator, bool csv)
        {
            return csv && (value.Contains(separator) || value.Contains("\"") || value.Contains("\n")) ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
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
