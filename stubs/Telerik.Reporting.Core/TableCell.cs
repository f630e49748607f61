// Stand-in for the reporting engine's cell of a table body (Telerik.Reporting.TableCell); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TableCell : IDisposable
    {
        public TableCell()
        {
        }

        internal TableCell(TableCellContainer container, int rowIndex, int columnIndex, int rowSpan, int columnSpan, ReportItem item)
        {
            this.Container = container;
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
            this.RowSpan = rowSpan;
            this.ColumnSpan = columnSpan;
            this.ReportItem = item;
        }

        internal TableCellContainer Container { get; private set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public int RowSpan { get; set; }

        public int ColumnSpan { get; set; }

        public ReportItem ReportItem { get; set; }

        /// <summary>Releases the cell's references to its container and item (the item itself is left to its owner).</summary>
        public void Dispose()
        {
            this.Container = null;
            this.ReportItem = null;
        }
    }
}
