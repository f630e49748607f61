// Stand-in for the reporting engine's watermark layout (Telerik.Reporting.Processing.WatermarkHelper); the layout engine is not rebuilt: a watermark covers the whole client area of the page; plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Processing
{
    public static class WatermarkHelper
    {
        internal static TextWatermarkLayout LayoutText(TextWatermarkSettings settings)
        {
            var page = new RectangleRF(0, 0, settings.PageWidth, settings.PageHeight);
            return new TextWatermarkLayout
            {
                ClientBounds = page,
                ClientClip = page,
                LineBounds = page,
                TextBounds = page,
                TextAngle = settings.Orientation == WatermarkOrientation.Vertical ? 90 : settings.Orientation == WatermarkOrientation.Diagonal ? 45 : 0
            };
        }

        internal static PictureWatermarkLayout LayoutImage(PictureWatermarkSettings settings)
        {
            var page = new RectangleRF(0, 0, settings.PageWidth, settings.PageHeight);
            return new PictureWatermarkLayout
            {
                ClientBounds = page,
                ClientClip = page,
                ImageBounds = page,
                ImageClip = page
            };
        }
    }
}
