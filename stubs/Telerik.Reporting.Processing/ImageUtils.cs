// Stand-in for the reporting engine's image helpers (Telerik.Reporting.Processing.ImageUtils); the image renderer is not rebuilt: the image is a blank bitmap of the image's size; plain form, only the members the paging and
// rendering parts in this repository use.
using System;
using System.Drawing;
using Telerik.Reporting.Processing.Imaging;

namespace Telerik.Reporting.Processing
{
    public static class ImageUtils
    {
        public static Image CreateImage(IImageContainer item)
        {
            ImageInfo info = item.ImageInfo;
            int width = info == null ? 1 : Math.Max(1, info.Width);
            int height = info == null ? 1 : Math.Max(1, info.Height);
            return new Bitmap(width, height);
        }
    }
}
