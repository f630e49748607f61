/*
 * A table cell with its row and column index and span, a settable top, height, left and width, a
 * read-only bottom and right, and its paging element.
 */
namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Represents a table cell.
    /// </summary>
    internal interface ITableCell
    {
        int RowIndex { get; }
        int ColumnIndex { get; }

        int RowSpan { get; }
        int ColumnSpan { get; }

        double Top { get; set; }
        double Height { get; set; }
        double Bottom { get; }

        double Left { get; set; }
        double Width { get; set; }
        double Right { get; }

        PagingElement Item { get; }
    }
}
