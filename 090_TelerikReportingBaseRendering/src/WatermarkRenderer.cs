/*
 * Rasterises a text watermark. The text bounds are treated as millimetres and converted to a pixel
 * size for the bitmap. The text is then drawn in millimetre page units, moved to the top-left
 * corner of the line bounds and rotated by the watermark's text angle.
 */
using System.Drawing;
using System.Drawing.Text;
using Telerik.Reporting.Paging;

namespace Telerik.Reporting.BaseRendering
{
    using Telerik.Reporting.Processing;

    internal static class WatermarkRenderer
    {
        public static Image CreateImage(TextWatermark watermark, TextWatermarkPageInfo pageInfo)
        {
            RectangleF boundingTextRect = pageInfo.TextBounds;
            var wdth = Drawing.Unit.Mm(boundingTextRect.Width);
            var hght = Drawing.Unit.Mm(boundingTextRect.Height);

            var width = wdth.Pixels;
            var height = hght.Pixels;

            var bitmap = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.PageUnit = GraphicsUnit.Millimeter;
                graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;


                var boundingLineRect = pageInfo.LineBounds;
                graphics.TranslateTransform(boundingLineRect.Left, boundingLineRect.Top);

                var angle = (float)pageInfo.TextAngle;
                // RotateTransform takes degrees and is applied before the earlier translation, so
                // the text turns around the line's top-left corner.
                graphics.RotateTransform(angle);

                var watermarkStyle = watermark.Style;
                using (Font font = watermarkStyle.Font.ToGdiFont())
                {
                    using (SolidBrush brush = new SolidBrush(watermarkStyle.Color))
                    {
                        graphics.DrawString(watermark.Text, font, brush, PointF.Empty);
                    }
                }
            }
            // The caller receives the bitmap and is responsible for disposing it; the font, brush
            // and graphics are already released here.
            return bitmap;
        }
    }
}
