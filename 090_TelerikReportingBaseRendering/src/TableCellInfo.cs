/*
 * Row and column position and spans of a cell within TableMap's physical grid.
 */
namespace Telerik.Reporting.BaseRendering
{
    internal struct TableCellInfo
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
    }
}
