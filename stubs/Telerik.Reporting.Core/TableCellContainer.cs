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

        public ICollection<TableCell> Cells { get; private set; }

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item, int rowSpan, int columnSpan)
        {
            this.Cells.Add(new TableCell { RowIndex = rowIndex, ColumnIndex = columnIndex, ReportItem = item, RowSpan = rowSpan, ColumnSpan = columnSpan });
        }
    }
}
