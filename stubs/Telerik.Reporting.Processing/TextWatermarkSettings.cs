// Stand-in for the reporting engine's input of the text watermark layout (Telerik.Reporting.Processing.TextWatermarkSettings); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public class TextWatermarkSettings
    {
        public string Text { get; set; }

        public IStyle Style { get; set; }

        public double PageWidth { get; set; }

        public double PageHeight { get; set; }

        public WatermarkOrientation Orientation { get; set; }
    }
}
