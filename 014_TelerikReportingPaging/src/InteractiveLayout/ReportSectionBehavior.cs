/*
 * Interactive-layout begin-calculate behavior for report sections. When an element in normal state
 * straddles the current page end along the given orientation, it sets the element's current page
 * bottom to its absolute bottom.
 */
using Telerik.Reporting.Processing.Common;


namespace Telerik.Reporting.Paging.InteractiveLayout
{
    public class ReportSectionBehavior: IBeginCalculateBehavior
	{
        #region IBeginCalculateBehavior Members

        void IBeginCalculateBehavior.BeginCalculate(PagingElementBase element, Orientation orientation)
		{
            if (ShouldExpandPage(element, orientation))
			{
                element.CurrentPageBottom = element.AbsoluteBottom;
			}
		}

        private bool ShouldExpandPage(PagingElementBase element, Orientation orientation)
        {
            if (Orientation.Vertical == orientation)
            {
                // Vertical example: top 2, current page bottom 10 and bottom 14 give true, so the
                // current page bottom becomes 14. A section that starts at or below the page
                // bottom gives false, and so does one that ends at or above it. The comparisons go
                // through RoundedFloat.
                return element.VerticalState == VerticalState.Normal
                    && RoundedFloat.LessThan(element.AbsoluteTop, element.CurrentPageBottom)
                    && RoundedFloat.LessThan(element.CurrentPageBottom, element.AbsoluteBottom);
            }
            else
            {
                // This is the same straddle test on the horizontal axis. It uses the absolute left
                // and right edges and the current page right.
                return element.HorizontalState == HorizontalState.Normal
                    && RoundedFloat.LessThan(element.AbsoluteLeft, element.CurrentPageRight)
                    && RoundedFloat.LessThan(element.CurrentPageRight, element.AbsoluteRight);
            }
        }
		#endregion
	}
}
