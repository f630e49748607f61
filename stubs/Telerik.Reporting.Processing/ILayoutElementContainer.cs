// Stand-in for the reporting engine's processing element tree (element holding child layout elements); plain form, only the members
// the paging and rendering parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public interface ILayoutElementContainer
    {
        IList<LayoutElement> Children { get; }
    }
}
