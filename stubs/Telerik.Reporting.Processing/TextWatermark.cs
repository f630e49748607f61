// Stand-in for the reporting engine's processing element tree (text page watermark); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public class TextWatermark : Watermark
    {
        public string Text { get; set; }

        public IStyle Style { get; set; } = new Style();

        public WatermarkOrientation Orientation { get; set; }
    }
}
