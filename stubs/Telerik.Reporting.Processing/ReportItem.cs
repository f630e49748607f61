// Stand-in for the reporting engine's processing element tree (processed report item); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class ReportItem : ReportItemBase, ITableCell
    {
        public bool KeepTogether { get; set; } = true;

        public IAction Action { get; set; }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }

        public int RowSpan { get; set; } = 1;

        public int ColumnSpan { get; set; } = 1;
    }
}
