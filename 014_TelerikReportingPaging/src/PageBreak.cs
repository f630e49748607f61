/*
 * Represents a page break as a paging element of zero width and height. The reserved top and
 * bottom space taken from its InitializationContext is added to the parent's when vertical spaces
 * are initialized. As a group item it reports no repetition on every page and no page break of its
 * own. When calculation begins, the composition's page-break behavior is called; during vertical
 * keep-together the element moves to the top of the next page unless it already sits within
 * PageBreakHeight of the current page top.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Provides support for `PageBreak`-s. 
    /// </summary>
    internal class PageBreak : PagingElement, IGroupItem
    {
        /// <summary>
        /// Tolerance used by KeepTogether to decide whether the break already sits at the top of a
        /// page.
        /// </summary>
        public const double PageBreakHeight = 0.01;

        bool IGroupItem.PrintOnEveryPage
        {
            get
            {
                return false;
            }
        }

        Telerik.Reporting.PageBreak IGroupItem.PageBreak
        {
            get
            {
                return Telerik.Reporting.PageBreak.None;
            }
        }

        private readonly double reservedTop;
        private readonly double reservedBottom;
       
        public PageBreak(PagingElementBase parent, IComposition composition, InitializationContext initContext)
            : base(null, parent, composition)
        {
            this.Height = 0;
            this.Width = 0;
            this.reservedTop = initContext.ReservedTop;
            this.reservedBottom = initContext.ReservedBottom;
        }

        protected override void InitVerticalSpaces(double parentReservedTop, double parentReservedBottom)
        {
            base.InitVerticalSpaces(parentReservedTop + this.reservedTop, parentReservedBottom + this.reservedBottom);
        }

        protected override void BeginCalculate(Orientation orientation)
        {
            base.BeginCalculate(orientation);
 
            this.Composition.PagingBehaviors.PageBreakBeginCalculateBehavior.BeginCalculate(this, orientation);
        }

        /// <summary>
        /// Moves the item to the top of the next page unless it is already at the top of the current page. 
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            // Example: with CurrentPageTop 5, an AbsoluteTop of 5.005 gives 5.01 < 5.005 as false,
            // so nothing moves; an AbsoluteTop of 6 moves the break to the next page.
            if (orientation == Orientation.Vertical && RoundedFloat.LessThan(this.CurrentPageTop + PageBreakHeight, this.AbsoluteTop))
            {
                return MoveToTopOfNextPage();
            }
            return null;
        }
    }
}
