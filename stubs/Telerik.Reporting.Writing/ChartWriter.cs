// Stand-in for the reporting engine's chart writer (Telerik.Reporting.Writing.ChartWriter); compiled into the
// Writing part, only the members the parts in this repository use. The renderer is not rebuilt: the chart
// item gets its background and border only.
using System;
using System.Drawing;

namespace Telerik.Reporting.Writing
{
    internal class ChartWriter : ContentItemWriter
    {
        /// <summary>
        /// Draws the source part of the chart picture into a bitmap at the given resolution.
        /// </summary>
        public static Image MetafileToBitmap(Image image, RectangleF sourceRectanglePx, float resolution)
        {
            float scale = resolution / 96f;
            var bitmap = new Bitmap(
                Math.Max(1, (int)Math.Ceiling(sourceRectanglePx.Width * scale)),
                Math.Max(1, (int)Math.Ceiling(sourceRectanglePx.Height * scale)));
            bitmap.SetResolution(resolution, resolution);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(image, new RectangleF(0, 0, bitmap.Width, bitmap.Height), sourceRectanglePx, GraphicsUnit.Pixel);
            }
            return bitmap;
        }
    }
}
