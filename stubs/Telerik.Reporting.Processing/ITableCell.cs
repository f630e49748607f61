// Stand-in for the reporting engine's processing element tree (processed table cell); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public interface ITableCell
    {
        int RowIndex { get; }

        int ColumnIndex { get; }

        int RowSpan { get; }

        int ColumnSpan { get; }
    }
}
