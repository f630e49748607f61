/*
 * Draws one border edge as a straight stroke with a GDI+ pen made from the segment style's colour
 * and width. The pen is created once in the constructor, reused by every Draw call and released in
 * Dispose. DottedSegment keeps the same geometry and only switches the pen's dash style to dots,
 * so any change to Draw applies to it too.
 */
using System.Drawing;
using System.Security.Permissions;

namespace Telerik.Reporting.ImageRendering.Borders
{
    class LineSegment : BorderSegment
    {
        /// <summary>
        /// Owned by this segment; subclasses change its DashStyle after the base constructor has
        /// created it.
        /// </summary>
        protected Pen pen;

        internal LineSegment(
           CanvasBase canvas,
           Telerik.Reporting.ImageRendering.Border.Edge edge,
           LineStyle style, LineStyle line1,
           LineStyle line2)
            : base(canvas, edge, style, line1, line2)
        {
            this.pen = new Pen(this.style.Color, this.style.Width);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The pen is cleared after it is released, so a second Dispose does nothing.
                if (this.pen != null)
                {
                    this.pen.Dispose();
                    this.pen = null;
                }
            }
            base.Dispose(disposing);
        }

        //extent1, extent2 are perpendicular to the axis of the Segment (not to the border)
        internal override void Draw(CanvasBase canvas, float position, float extent1, float extent2, System.Drawing.RectangleF parentClipBounds)
        {
            PointF p1 = new PointF();
            PointF p2 = new PointF();
            // The stroke is centred on the drawn line, so each edge moves half the width toward
            // the inside to keep the whole stroke within the border. For example, a 4-unit Top
            // line at position 10 is drawn at y 12 and covers 10 to 14; Bottom and Right move the
            // other way.
            float halfWidth = this.style.Width / 2;

            switch (this.edge)
            {
                case Telerik.Reporting.ImageRendering.Border.Edge.Top:
                    p1 = new PointF(extent1, position + halfWidth);
                    p2 = new PointF(extent2, position + halfWidth);
                    break;
                case Telerik.Reporting.ImageRendering.Border.Edge.Bottom:
                    p1 = new PointF(extent1, position - halfWidth);
                    p2 = new PointF(extent2, position - halfWidth);
                    break;
                case Telerik.Reporting.ImageRendering.Border.Edge.Left:
                    p1 = new PointF(position + halfWidth, extent1);
                    p2 = new PointF(position + halfWidth, extent2);
                    break;
                case Telerik.Reporting.ImageRendering.Border.Edge.Right:
                    p1 = new PointF(position - halfWidth, extent1);
                    p2 = new PointF(position - halfWidth, extent2);
                    break;
            }

            canvas.DrawLine(this.pen, p1, p2);
        }
    }

    class DottedSegment : LineSegment
    {
        internal DottedSegment(
           CanvasBase canvas,
           Telerik.Reporting.ImageRendering.Border.Edge edge,
           LineStyle style,
           LineStyle line1,
           LineStyle line2)
            : base(canvas, edge, style, line1, line2)
        {
            // Only the dash pattern differs from a solid segment; width, colour and placement come
            // from the base.
            this.pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }
    }
}
