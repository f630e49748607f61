/*
 * Begin-calculate behavior for report sections that does nothing, so no preparation runs before
 * calculation.
 */
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    public class ReportSectionBehavior : IBeginCalculateBehavior
    {
        #region IBeginCalculateBehavior Members

        void IBeginCalculateBehavior.BeginCalculate(PagingElementBase element, Orientation orientation)
        {
        }

        #endregion
    }
}
