// Stand-in for the reporting engine's processing element tree (processed chart); plain form, only the members
// the paging and rendering parts in this repository use.
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public class Chart : ReportItem, IImageContainer
    {
        public float BitmapResolution { get; set; } = 96;

        public ImageInfo ImageInfo { get; set; }
    }
}
