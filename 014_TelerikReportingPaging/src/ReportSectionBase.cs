/*
 * Base for section paging elements whose children are placed by absolute position. It exposes the
 * source's layout dependencies through an explicit IAbsolutePositionContainer implementation. It
 * creates one AbsolutePositionPager on the first CalculateContent call, which reads those arrays
 * and the Items list, and delegates child layout to it with offsets taken inside the padding.
 * Keep-together moves apply only vertically and only for ReportSection sources marked
 * KeepTogether.
 */
using System.Collections.Generic;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal abstract class ReportSectionBase : PagingItem, IAbsolutePositionContainer
    {
        private readonly IAbsolutePositionLayoutDependencies dependencies;
        private AbsolutePositionPager pager;

        protected ReportSectionBase(Processing.ReportSectionBase source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
            // Taken once from the source; every dependency array the pager later reads comes from
            // this object.
            this.dependencies = source.LayoutDependencies;
        }


        public bool ShouldKeepTogether
        {
            get
            {
                // Sources other than Processing.ReportSection are never kept together.
                return this.Source is Processing.ReportSection && ((Processing.ReportSection)this.Source).KeepTogether;
            }
        }

        #region Implementation of IAbsolutePositionContainer

        IList<PagingElementBase> IAbsolutePositionContainer.Items
        {
            get { return Items; }
        }

        int[] IAbsolutePositionContainer.ItemsVertIndex
        {
            get { return this.dependencies.ItemsVertIndex; }
        }

        int[] IAbsolutePositionContainer.ItemsHorzIndex
        {
            get { return this.dependencies.ItemsHorzIndex; }
        }

        IList<int>[] IAbsolutePositionContainer.ItemsAbove
        {
            get { return this.dependencies.ItemsAbove; }
        }

        IList<int>[] IAbsolutePositionContainer.ItemsLeft
        {
            get { return this.dependencies.ItemsLeft; }
        }

        double[] IAbsolutePositionContainer.MinSpacesAbove
        {
            get { return this.dependencies.MinSpacesAbove; }
        }

        double[] IAbsolutePositionContainer.MinSpacesLeft
        {
            get { return this.dependencies.MinSpacesLeft; }
        }
        
        /// <summary>
        /// Built on first use and reused. Because the pager copies the arrays when it is built, the
        /// dependencies must be ready by the first calculation.
        /// </summary>
        private AbsolutePositionPager Pager
        {
            get
            {
                if (pager == null)
                {
                    pager = new AbsolutePositionPager(this);
                }
                return pager;
            }
        }
        #endregion

        #region Overriden methods
        /// <summary>
        /// The visible height is CurrentPageBottom - CurrentPageTop. A kept-together section of
        /// height 300 on a page spanning 200 to 1000 (visible height 800) is moved to the next
        /// page. A taller section gets null and so is split. Horizontal calls always return null.
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            if (orientation == Orientation.Vertical)
            {
                double pageBottom = this.CurrentPageTop;
                double pageTop = this.CurrentPageBottom;
                double pageVisibleHeight = pageTop - pageBottom;
                if (ShouldKeepTogether && RoundedFloat.LessOrEqual(this.Height, pageVisibleHeight))
                {
                    return this.MoveToTopOfNextPage();
                }
            }
            return null;
        }

        protected override double CalculateContent(Orientation orientation)
        {
            double offset;
            double parentReservedBefore;
            double parentReservedAfter;
            if (orientation == Orientation.Vertical)
            {
                // Children start inside the padding: AbsoluteTop 100 with PadTop 5 gives 105.
                offset = this.AbsoluteTop + this.PadTop;
                parentReservedBefore = this.ReservedTopSpace;
                parentReservedAfter = this.ReservedBottomSpace;
            }
            else
            {
                offset = this.AbsoluteLeft + this.PadLeft;
                parentReservedBefore = this.ReservedLeftSpace;
                parentReservedAfter = this.ReservedRightSpace;
            }
            
            return this.Pager.CalculateContent(orientation, 
                offset, parentReservedBefore, parentReservedAfter);
        }
        #endregion
    }
}
