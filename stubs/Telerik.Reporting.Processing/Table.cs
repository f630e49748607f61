// Stand-in for the reporting engine's processing element tree (processed table, crosstab or list); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public class Table : ReportItem, ITable
    {
        public IList<TableRow> Rows { get; } = new List<TableRow>();

        public IList<TableColumn> Columns { get; } = new List<TableColumn>();

        public int ColumnHeaderRowCount { get; set; }

        public int RowHeaderColumnCount { get; set; }

        public bool ColumnHeadersPrintOnEveryPage { get; set; }

        public bool RowHeadersPrintOnEveryPage { get; set; }

        public List<LinesKeepTogetherInfo> RowsKeepTogether { get; } = new List<LinesKeepTogetherInfo>();

        public List<LinesKeepTogetherInfo> ColumnsKeepTogether { get; } = new List<LinesKeepTogetherInfo>();

        /// <summary>
        /// The cell that covers the given row and column, or null.
        /// </summary>
        public ITableCell GetCell(int rowIndex, int columnIndex)
        {
            int index = this.CellIndexAt(rowIndex, columnIndex);
            return index < 0 ? null : (ITableCell)this.Children[index];
        }

        /// <summary>
        /// Index in Children of the cell that covers the given row and column.
        /// </summary>
        public int CellIndexAt(int rowIndex, int columnIndex)
        {
            for (int i = 0; i < this.Children.Count; i++)
            {
                var cell = this.Children[i] as ITableCell;
                if (cell != null
                    && cell.RowIndex <= rowIndex && rowIndex < cell.RowIndex + cell.RowSpan
                    && cell.ColumnIndex <= columnIndex && columnIndex < cell.ColumnIndex + cell.ColumnSpan)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
