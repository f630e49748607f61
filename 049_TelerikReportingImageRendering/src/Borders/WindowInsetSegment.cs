/*
 * An inset border segment that, after the base inset drawing, adds a one-point line along the
 * segment in a color derived from the edge color. The segment owns its pen and releases it in
 * Dispose.
 */
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ImageRendering.Borders;
using System.Windows.Forms;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal class WindowInsetSegment : Telerik.Reporting.ImageRendering.Borders.InsetSegment
    {
        Pen pen;

        public WindowInsetSegment(CanvasBase canvas, Border.Edge edge, LineStyle style, LineStyle line1, LineStyle line2)
            : base(canvas, edge, style, line1, line2)
        {
            // The pen width is one point expressed in millimetres (about 0.35), matching the
            // millimetre coordinates the canvas receives.
            this.pen = new Pen(ControlPaint.Dark(base.style.Color, 0), Unit.Point(1).ToMm());
        }

        /// <summary>
        /// The pen is disposed only on the explicit dispose path, and the field is nulled before
        /// the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                using (this.pen)
                {
                    this.pen = null;
                }
            }

            base.Dispose(disposing);
        }

        internal override void Draw(CanvasBase canvas, float position, float extent1, float extent2, RectangleF parentClipBounds)
        {
            base.Draw(canvas, position, extent1, extent2, parentClipBounds);

            // The extra line is shifted half a unit toward the inside of the box. Right and bottom
            // positions decrease, while top and left positions increase; a top edge at 5 draws at
            // 5.5.
            float correctionFactor = (Border.Edge.Right == edge || Border.Edge.Bottom == edge) ? -0.5F : 0.5F;
            position += correctionFactor;

            PointF point1, point2;

            // Horizontal edges keep y fixed at the position and run x between the extents;
            // vertical edges do the reverse.
            if (Border.Edge.Top == edge || Border.Edge.Bottom == edge)
            {
                point1 = new PointF(extent1, position);
                point2 = new PointF(extent2, position);
            }
            else
            {
                point1 = new PointF(position, extent1);
                point2 = new PointF(position, extent2);
            }

            canvas.DrawLine(this.pen, point1, point2);
        }
    }
}
