/*
 * Page info for a table: its row and column counts plus four regions, namely row header, column
 * header, corner and body. Each region is given as start and end row and column indices.
 */
namespace Telerik.Reporting.Paging
{
    internal struct TableRegion
    {
        public int StartRowIndex;
        public int EndRowIndex;
        public int StartColumnIndex;
        public int EndColumnIndex;

        public bool IsEmpty
        {
            get
            {
                // A region counts as empty when both end indices are zero, whatever its start
                // indices are.
                return this.EndRowIndex == 0 && this.EndColumnIndex == 0;
            }
        }
    }

    internal class TablePageInfo : ElementPageInfo
    {
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }

        public TableRegion RowHeaderRegion { get; set; }
        public TableRegion ColumnHeaderRegion { get; set; }
        public TableRegion CornerRegion { get; set; }
        public TableRegion BodyRegion { get; set; }
    }
}
