// Stand-in for the reporting engine's HTML text run writer (Telerik.Reporting.Writing.HtmlTextWriter); the renderer is not rebuilt: the item gets its background and border only; compiled into the Writing part, only the
// members the parts in this repository use.

namespace Telerik.Reporting.Writing
{
    internal class HtmlTextWriter : ContentItemWriter
    {
    }
}
