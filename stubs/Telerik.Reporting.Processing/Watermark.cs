// Stand-in for the reporting engine's processing element tree (page watermark); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public abstract class Watermark
    {
        public WatermarkPosition Position { get; set; }

        public bool PrintOnFirstPage { get; set; } = true;

        public bool PrintOnLastPage { get; set; } = true;
    }
}
