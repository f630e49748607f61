/*
 * Paging item for report items that adds a horizontal keep-together rule and forwards table cell
 * position and spans from the source. The vertical direction uses the inherited keep-together.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Provides horizontal page adjustment for Tablix cells.
    /// </summary>
    internal class ReportItem : PagingItem, ITableCell
    {
        public ReportItem(ProcessingElement source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }
        
        /// <summary>
        /// Shifts the item horizontally if it fits in the next page tray. Otherwise the item is not adjusted horizontally. 
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            
            if (orientation == Orientation.Horizontal)
            {
                // Example: a width of 4 with the page spanning 0 to 5 fits, so the item moves to
                // the next page's left; a width of 6 does not fit and is left unadjusted.
                if (RoundedFloat.LessOrEqual(Width, CurrentPageRight - CurrentPageLeft))
                {
                    return MoveToLeftOfNextPage();
                }
                else
                {
                    return null;
                }
            }
            return base.KeepTogether(orientation);
        }

        int ITableCell.RowIndex
        {
            // Each cell member casts the source to Processing.ITableCell, which throws
            // InvalidCastException if the source does not implement it.
            get { return ((Processing.ITableCell)this.Source).RowIndex; }
        }
        int ITableCell.ColumnIndex
        {
            get { return ((Processing.ITableCell)this.Source).ColumnIndex; }
        }
        int ITableCell.RowSpan
        {
            get { return ((Processing.ITableCell)this.Source).RowSpan; }
        }
        int ITableCell.ColumnSpan
        {
            get { return ((Processing.ITableCell)this.Source).ColumnSpan; }
        }
        PagingElement ITableCell.Item
        {
            get { return this; }
        }
    }
}
