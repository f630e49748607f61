/*
 * Begin-calculate behavior that does nothing for any element or orientation.
 */
namespace Telerik.Reporting.Paging
{
    class PageBreakBehavior : IBeginCalculateBehavior
    {
        void IBeginCalculateBehavior.BeginCalculate(PagingElementBase element, Orientation orientation) { }
    }
}
