using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Groups need no preparation in physical page layout.
    /// </summary>
    class GroupBehavior : IBeginCalculateBehavior
    {
        void IBeginCalculateBehavior.BeginCalculate(
            PagingElementBase element,
            Orientation orientation)
        {
        }
    }
}
