/*
 * In interactive layout and vertical paging, ends the current page at an element's top when the
 * element starts strictly inside the page, so the page stops where the element begins.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging.InteractiveLayout
{
    class PageBreakBehavior : IBeginCalculateBehavior
    {
        void IBeginCalculateBehavior.BeginCalculate(
            PagingElementBase element,
            Orientation orientation)
        {
            if (this.ShouldShortenThePage(element, orientation))
            {
                element.CurrentPageBottom = element.AbsoluteTop;
            }
        }

        private bool ShouldShortenThePage(PagingElementBase element, Orientation orientation)
        {
            return Orientation.Vertical == orientation &&
                VerticalState.Normal == element.VerticalState &&
                RoundedFloat.LessThan(element.CurrentPageTop + 0.01, element.AbsoluteTop) &&
                RoundedFloat.LessThan(element.AbsoluteTop, element.CurrentPageBottom);
        }
    }
}
