namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Represents a table cell dimension, with its row/column index and row/column span.
    /// </summary>
    internal interface ITableCellDimensionFacade
    {
        /// <summary>
        /// The underlying container PagingElement or ReportSectionPagingElement.
        /// </summary>
        object Item { get; }

        /// <summary>
        /// LineIndex and LineSpan are in this dimension. CellSpan is the span in the other
        /// dimension.
        /// </summary>
        int LineIndex { get; }
        int LineSpan { get; }
        int CellSpan { get; }

        /// <summary>
        /// End is derived from Begin and Size.
        /// </summary>
        double Begin { get; set; }
        double Size { get; set; }
        double End { get; }

        /// <summary>
        /// Calculates the page number on each page. The offset is the offset of the container within the table. The reserved space is the table reserved space.
        /// </summary>
        void CalculatePage(double parentOffset, double parentReservedBefore, double parentReservedAfter);

        /// <summary>
        /// Determines if the table should keep the item together. In this case if one container doesn't fit on the current page it should be moved entirely on the next page.
        /// Otherwise if one container doesn't fit on the current page it will be clipped.
        /// </summary>
        bool ShouldKeepItemTogether(double parentOffset, double parentReservedBefore, double parentReservedAfter);
    }
}
