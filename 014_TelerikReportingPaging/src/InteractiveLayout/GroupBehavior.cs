using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging.InteractiveLayout
{
    /// <summary>
    /// Groups need no preparation in interactive layout.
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
