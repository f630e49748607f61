/*
 * Paging element for a processed HTML line. In vertical paging it is kept whole: when it crosses
 * the current page bottom but is no taller than the page, it is pushed to start at that bottom.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Paging.InteractiveLayout;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    internal class HtmlLine : PagingElement
    {
        public HtmlLine(Processing.HtmlElement source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        { 
        }

        protected override Adjustment KeepTogether(Orientation orientation)
        {
            if (orientation == Orientation.Vertical)
            {
                double currentPageBottom = this.CurrentPageBottom;
                double pageHeight = currentPageBottom - this.CurrentPageTop;

                // Example: with page 0 to 100 and a line at 90 of height 20, bottom 110 exceeds
                // 100 and 20 fits, so OffsetY = 100 - 90 = 10. A line taller than the page gets no
                // adjustment.
                if (RoundedFloat.GreaterThan(this.AbsoluteBottom, currentPageBottom) &&
                    RoundedFloat.LessOrEqual(this.Height, pageHeight))
                {
                    return new Adjustment
                    {
                        OffsetY = currentPageBottom - this.AbsoluteTop
                    };
                }
            }

            return null;
        }
    }
}
