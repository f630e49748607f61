// Stand-in for the reporting engine's laid-out text watermark (Telerik.Reporting.Processing.TextWatermarkLayout); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    internal class TextWatermarkLayout
    {
        public RectangleRF ClientBounds { get; set; }

        public RectangleRF ClientClip { get; set; }

        public RectangleRF LineBounds { get; set; }

        public RectangleRF TextBounds { get; set; }

        public double TextAngle { get; set; }
    }
}
