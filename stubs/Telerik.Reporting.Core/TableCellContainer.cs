// Stand-in for the reporting engine's cells of a table area (Telerik.Reporting.TableCellContainer); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TableCellContainer
    {
        public TableCellContainer()
        {
            this.Cells = new List<TableCell>();
        }

        public List<TableCell> Cells { get; private set; }

        /// <summary>The cell that covers the given place (its own place or within its spans); null when none does.</summary>
        public TableCell this[int rowIndex, int columnIndex]
        {
            get
            {
                return this.Cells.Find(cell => cell.RowIndex <= rowIndex && rowIndex < cell.RowIndex + Math.Max(1, cell.RowSpan)
                    && cell.ColumnIndex <= columnIndex && columnIndex < cell.ColumnIndex + Math.Max(1, cell.ColumnSpan));
            }
        }

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item)
        {
            this.SetCellContent(rowIndex, columnIndex, item, 1, 1);
        }

        /// <summary>Puts the item in a cell at the given place, replacing a cell that starts there.</summary>
        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item, int rowSpan, int columnSpan)
        {
            this.Cells.RemoveAll(cell => cell.RowIndex == rowIndex && cell.ColumnIndex == columnIndex);
            this.Cells.Add(new TableCell(this, rowIndex, columnIndex, rowSpan, columnSpan, item));
        }
    }
}
