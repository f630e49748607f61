using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Telerik.Reporting.ImageRendering.Borders
{
    /// <summary>
    /// The OutsetSegment is a subclass of the Segment2Stripes class.
    /// The difference is that the colors of the line segments are not fixed (black and white).
    /// The method GetStripeColors retrieves the color of the segment based on the edge of the border (Top, Left, Bottom, Right)
    /// The most outer line stripe is lighter then the most inner line stripe.
    /// In this way the borders look as being sticked out (outset) from the report.
    /// </summary>
    class OutsetSegment : Segment2Stripes
    {
        public OutsetSegment(
           CanvasBase canvas,
           Telerik.Reporting.ImageRendering.Border.Edge edge,
           LineStyle style, LineStyle line1, LineStyle line2)
           : base(canvas, edge, style, line1, line2)
        {
        }

        /// <summary>
        /// Retrieves the color of the line segment based on the edge it's on.
        /// </summary>
        /// <param name="color1">The color of the Line1 (the most outer line).</param>
        /// <param name="color2">The color of the Line2 (the most inner line).</param>
        protected override void GetStripeColors(out Color color1, out Color color2)
        {
            // Left and top edges use the base colour, darkened by 0, for the outer stripe; right
            // and bottom edges are darkened more. This shading gives the raised look.
            if (Telerik.Reporting.ImageRendering.Border.Edge.Left == this.edge ||
                Telerik.Reporting.ImageRendering.Border.Edge.Top == this.edge)
            {
                color1 = System.Windows.Forms.ControlPaint.Dark(this.style.Color, 0.0f);
                color2 = this.style.Color;
            }
            else
            {
                color1 = System.Windows.Forms.ControlPaint.Dark(this.style.Color, 0.2f);
                color2 = System.Windows.Forms.ControlPaint.Dark(this.style.Color, 0.6f);
            }
        }
    }
}
