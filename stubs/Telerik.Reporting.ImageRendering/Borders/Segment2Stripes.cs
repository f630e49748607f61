// Stand-in for the reporting engine's border edge drawn as two stripes (Segment2Stripes); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Drawing;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal abstract class Segment2Stripes : BorderSegment
    {
        protected Segment2Stripes(CanvasBase canvas, Border.Edge edge, LineStyle style, LineStyle line1, LineStyle line2)
            : base(canvas, edge, style, line1, line2)
        {
        }

        protected abstract void GetStripeColors(out Color color1, out Color color2);

        /// <summary>
        /// The outer half of the edge gets the first colour, the inner half the second.
        /// </summary>
        internal override void Draw(CanvasBase canvas, float position, float extent1, float extent2, RectangleF parentClipBounds)
        {
            Color color1, color2;
            this.GetStripeColors(out color1, out color2);
            float half = this.style.Width / 2;
            float inward = (Border.Edge.Right == this.edge || Border.Edge.Bottom == this.edge) ? -1 : 1;
            using (Pen outer = new Pen(color1, half))
            using (Pen inner = new Pen(color2, half))
            {
                this.DrawStripe(canvas, outer, position + inward * half / 2, extent1, extent2);
                this.DrawStripe(canvas, inner, position + inward * half * 3 / 2, extent1, extent2);
            }
        }

        private void DrawStripe(CanvasBase canvas, Pen pen, float position, float extent1, float extent2)
        {
            if (Border.Edge.Top == this.edge || Border.Edge.Bottom == this.edge)
            {
                canvas.DrawLine(pen, extent1, position, extent2, position);
            }
            else
            {
                canvas.DrawLine(pen, position, extent1, position, extent2);
            }
        }
    }
}
