/*
 * A ridge border segment drawn as two stripes by the Segment2Stripes base; this class only chooses
 * the two stripe colors from the edge color.
 */
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.ImageRendering.Borders;
using System.Windows.Forms;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal class RidgeSegment : Telerik.Reporting.ImageRendering.Borders.Segment2Stripes
    {
        public RidgeSegment(CanvasBase canvas, Border.Edge edge, LineStyle style, LineStyle line1, LineStyle line2)
            : base(canvas, edge, style, line1, line2)
        {
        }

        /// <summary>
        /// Both shades come from ControlPaint.Dark with different percentages. Bottom and right
        /// edges receive them in the opposite order from top and left, so the stripe order mirrors
        /// across the box.
        /// </summary>
        protected override void GetStripeColors(out Color color1, out Color color2)
        {
            Color lighter = ControlPaint.Dark(style.Color, 20.0F / 100.0F);
            Color darker = ControlPaint.Dark(style.Color, -10.0F / 100.0F);
            if (Border.Edge.Bottom == edge || Border.Edge.Right == edge)
            {
                color1 = lighter;
                color2 = darker;
            }
            else
            {
                color1 = darker;
                color2 = lighter;
            }
        }
    }
}
