/*
 * Lets table paging treat rows and columns alike through ITableCellDimensionFacade. The row facade
 * maps a cell's row index, row span, top and height onto the generic line, span, begin and size;
 * the column facade maps the column equivalents. Each facade also pages the cell's item in its own
 * orientation and asks whether that item should be kept together. The base class holds the cell,
 * and Init can replace it so one facade instance can serve many cells.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    abstract class TableCellDimensionFacadeBase
    {
        /// <summary>
        /// Null until the cell constructor or Init sets it; every member that reads Cell needs one
        /// of those to have run.
        /// </summary>
        ITableCell cell;

        public object Item
        {
            get { return this.cell; }
        }

        protected ITableCell Cell
        {
            get { return this.cell; }
        }

        protected TableCellDimensionFacadeBase()
        {}

        protected TableCellDimensionFacadeBase(ITableCell cell)
        {
            this.cell = cell;
        }

        public void Init(ITableCell cell)
        {
            this.cell = cell;
        }
    }

    /// <summary>
    /// Row view: CellSpan is the span in the other dimension (ColumnSpan). Begin and Size write
    /// straight through to the cell's Top and Height.
    /// </summary>
    class RowTableCellDimensionFacade : TableCellDimensionFacadeBase, ITableCellDimensionFacade
    {
        public int LineIndex
        {
            get { return this.Cell.RowIndex; }
        }

        public int LineSpan
        {
            get { return this.Cell.RowSpan; }
        }

        public int CellSpan
        {
            get { return this.Cell.ColumnSpan; }
        }

        public double Begin
        {
            get { return this.Cell.Top; }
            set { this.Cell.Top = value; }
        }

        public double Size
        {
            get { return this.Cell.Height; }
            set { this.Cell.Height = value; }
        }

        /// <summary>
        /// End is read from the cell's Bottom, not computed from Begin + Size.
        /// </summary>
        public double End
        {
            get { return this.Cell.Bottom; }
        }

        public RowTableCellDimensionFacade()
        {}

        public RowTableCellDimensionFacade(ITableCell cell)
            :base(cell)
        {}

        /// <summary>
        /// Starts the cell's item on a new vertical page and pages it only when
        /// ShouldCalculateVertical allows it.
        /// </summary>
        public void CalculatePage(double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            PagingElement e = Cell.Item;
            e.NewPage(Orientation.Vertical, parentOffset, parentReservedBefore, parentReservedAfter);
            if (e.ShouldCalculateVertical())
                e.PerformPage(Orientation.Vertical);
        }

        public bool ShouldKeepItemTogether(double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            return this.Cell.Item.ShouldKeepItemTogether(
                Orientation.Vertical, parentOffset, parentReservedBefore, parentReservedAfter);
        }
    }

    /// <summary>
    /// Column view: mirrors the row facade with Left, Width, Right and horizontal paging, and
    /// CellSpan here is the row span.
    /// </summary>
    class ColumnTableCellDimensionFacade : TableCellDimensionFacadeBase, ITableCellDimensionFacade
    {
        public int LineIndex
        {
            get { return this.Cell.ColumnIndex; }
        }

        public int LineSpan
        {
            get { return this.Cell.ColumnSpan; }
        }

        public int CellSpan
        {
            get { return this.Cell.RowSpan; }
        }

        public double Begin
        {
            get { return this.Cell.Left; }
            set { this.Cell.Left = value; }
        }

        public double Size
        {
            get { return this.Cell.Width; }
            set { this.Cell.Width = value; }
        }

        public double End
        {
            get { return this.Cell.Right; }
        }

        public ColumnTableCellDimensionFacade()
        {}

        public ColumnTableCellDimensionFacade(ITableCell cell)
            :base(cell)
        {}

        public void CalculatePage(double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            PagingElement e = Cell.Item;
            e.NewPage(Orientation.Horizontal, parentOffset, parentReservedBefore, parentReservedAfter);
            if (e.ShouldCalculateHorizontal())
                e.PerformPage(Orientation.Horizontal);
        }
        
        public bool ShouldKeepItemTogether(double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            return this.Cell.Item.ShouldKeepItemTogether(
                Orientation.Horizontal, parentOffset, parentReservedBefore, parentReservedAfter);
        }
    }
}
