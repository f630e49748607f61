// Stand-in for the reporting engine's input of the picture watermark layout (Telerik.Reporting.Processing.PictureWatermarkSettings); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public class PictureWatermarkSettings
    {
        public ImageInfo ImageInfo { get; set; }

        public double PageWidth { get; set; }

        public double PageHeight { get; set; }

        public WatermarkSizeMode Sizing { get; set; }
    }
}
