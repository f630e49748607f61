// Stand-in for the reporting engine's processing element tree (picture page watermark); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public class PictureWatermark : Watermark
    {
        public string ImageKey { get; set; }

        public ImageInfo ImageInfo { get; set; }

        public WatermarkSizeMode Sizing { get; set; }
    }
}
