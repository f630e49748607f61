/*
 * Pages a panel whose children are laid out by absolute position. The IAbsolutePositionContainer
 * members give the panel's items and the layout dependencies from the processing panel to an
 * AbsolutePositionPager. Those dependencies are the sort indexes, the items above and left, and
 * the minimum spacings. The pager is created on first use and does the content calculation.
 * Vertical keep-together applies only when the source panel asks for it, while horizontal
 * keep-together always defers to the base item.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    class Panel : ReportItem, IAbsolutePositionContainer
    {
        /// <summary>
        /// Taken once from the source panel in the constructor; every explicit interface property
        /// below reads straight from it, so the pager sees these same arrays.
        /// </summary>
        readonly IAbsolutePositionLayoutDependencies dependencies;

        System.Collections.Generic.IList<PagingElementBase> IAbsolutePositionContainer.Items
        {
            get { return this.Items; }
        }

        int[] IAbsolutePositionContainer.ItemsVertIndex
        {
            get { return dependencies.ItemsVertIndex; }
        }

        int[] IAbsolutePositionContainer.ItemsHorzIndex
        {
            get { return dependencies.ItemsHorzIndex; }
        }

        System.Collections.Generic.IList<int>[] IAbsolutePositionContainer.ItemsAbove
        {
            get { return dependencies.ItemsAbove; }
        }

        System.Collections.Generic.IList<int>[] IAbsolutePositionContainer.ItemsLeft
        {
            get { return dependencies.ItemsLeft; }
        }

        double[] IAbsolutePositionContainer.MinSpacesAbove
        {
            get { return dependencies.MinSpacesAbove; }
        }

        double[] IAbsolutePositionContainer.MinSpacesLeft
        {
            get { return dependencies.MinSpacesLeft; }
        }

        /// <summary>
        /// Created on the first access to Pager and reused for each later calculation of this
        /// panel.
        /// </summary>
        AbsolutePositionPager pager;

        AbsolutePositionPager Pager 
        { 
            get
            {
                if (pager == null)
                    pager = new AbsolutePositionPager(this);
                return pager;
            }
        }

        private bool ShouldKeepTogether
        {
            get
            {
                return ((Processing.Panel)this.Source).KeepTogether;
            }
        }

        public Panel(Processing.Panel source, PagingElementBase parent, IComposition composition) : 
            base(source, parent, composition)
        {
            this.dependencies = source.LayoutDependencies;
        }

        protected override Adjustment KeepTogether(Orientation orientation)
        {
            // Horizontally the base rule always applies. Vertically the result is null (no
            // adjustment) unless the source panel's KeepTogether flag is set.
            if (orientation == Orientation.Horizontal || this.ShouldKeepTogether)
                return base.KeepTogether(orientation);
            else
                return null;
        }

        /// <summary>
        /// Picks the start coordinate (absolute position plus padding) and the reserved spaces for
        /// the orientation, then lets the pager lay out the children. For example, vertically with
        /// AbsoluteTop 10 and PadTop 2 the pager begins at 12, with the reserved top and bottom
        /// spaces.
        /// </summary>
        protected override double CalculateContent(Orientation orientation)
        {
            double begin;
            double reservedBegin;
            double reservedEnd;
            if (orientation == Orientation.Vertical)
            {
                begin = this.AbsoluteTop + PadTop;
                reservedBegin = this.ReservedTopSpace;
                reservedEnd = this.ReservedBottomSpace;
            }
            else
            {
                begin = this.AbsoluteLeft + PadLeft;
                reservedBegin = this.ReservedLeftSpace;
                reservedEnd = this.ReservedRightSpace;
            }
            return this.Pager.CalculateContent(orientation, begin, reservedBegin, reservedEnd);
        }
    }
}
