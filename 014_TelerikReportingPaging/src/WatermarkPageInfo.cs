/*
 * Page info passed along with a watermark: client bounds, clip and position. Text watermarks add
 * the text angle, line and text bounds, and orientation. Picture watermarks add the image bounds
 * and clip, the image info and the sizing mode.
 */
using System.Drawing;

using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Imaging;


namespace Telerik.Reporting.Paging
{
    internal class WatermarkPageInfo
    {       
        public RectangleF ClientBounds { get; set; }
        public RectangleF ClientClip { get; set; }
        public WatermarkPosition Position { get; set; }
    }

    internal class TextWatermarkPageInfo : WatermarkPageInfo
    {
        public double TextAngle { get; set; }
        public RectangleF LineBounds { get; set; }
        public RectangleF TextBounds { get; set; }
        public WatermarkOrientation Orientation { get; set; }
    }

    internal class PictureWatermarkPageInfo : WatermarkPageInfo
    {        
        public RectangleF ImageBounds { get; set; }
        public RectangleF ImageClip { get; set; }
        public ImageInfo ImageInfo { get; set; }
        public WatermarkSizeMode Sizing { get; set; }        
    }
}
