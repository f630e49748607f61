// Stand-in for the reporting engine's border edge drawn sunken (InsetSegment); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal class InsetSegment : Segment2Stripes
    {
        public InsetSegment(CanvasBase canvas, Border.Edge edge, LineStyle style, LineStyle line1, LineStyle line2)
            : base(canvas, edge, style, line1, line2)
        {
        }

        /// <summary>
        /// Top and left edges are dark, bottom and right edges keep the colour.
        /// </summary>
        protected override void GetStripeColors(out Color color1, out Color color2)
        {
            if (Border.Edge.Left == this.edge || Border.Edge.Top == this.edge)
            {
                color1 = ControlPaint.Dark(this.style.Color, 0.6f);
                color2 = ControlPaint.Dark(this.style.Color, 0.2f);
            }
            else
            {
                color1 = this.style.Color;
                color2 = ControlPaint.Dark(this.style.Color, 0.0f);
            }
        }
    }
}
