// Stand-in for the reporting engine's processing element tree (processed picture box); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public class PictureBox : ReportItem, IImageContainer
    {
        public ImageInfo ImageInfo { get; set; }

        public ImageSizeMode Sizing { get; set; }
    }
}
