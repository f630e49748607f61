// Stand-in for the reporting engine's processed image (Telerik.Reporting.Processing.Imaging.ImageInfo);
// plain form, only the members the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing.Imaging
{
    public class ImageInfo
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public float DpiX { get; set; } = 96;

        public float DpiY { get; set; } = 96;
    }
}
