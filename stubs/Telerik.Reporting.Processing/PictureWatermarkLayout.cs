// Stand-in for the reporting engine's laid-out picture watermark (Telerik.Reporting.Processing.PictureWatermarkLayout); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    internal class PictureWatermarkLayout
    {
        public RectangleRF ClientBounds { get; set; }

        public RectangleRF ClientClip { get; set; }

        public RectangleRF ImageBounds { get; set; }

        public RectangleRF ImageClip { get; set; }
    }
}
