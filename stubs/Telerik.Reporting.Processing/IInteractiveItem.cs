// Stand-in for the reporting engine's processed item carrying actions (Telerik.Reporting.Processing.IInteractiveItem); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public interface IInteractiveItem
    {
        List<ItemAdorner> Adorners { get; }

        List<IAction> Actions { get; }
    }
}
