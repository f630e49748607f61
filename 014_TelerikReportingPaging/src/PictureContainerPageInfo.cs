/*
 * Page info for a picture element that adds the image bounds, the sizing mode and the image
 * information to the element's bounds and clips.
 */
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Paging
{
    internal class PictureContainerPageInfo : ElementPageInfo
    {        
        public RectangleF ImageBounds { get; set; }
        public ImageSizeMode Sizing { get; set; }
        public ImageInfo ImageInfo { get; set; }
    }
}
