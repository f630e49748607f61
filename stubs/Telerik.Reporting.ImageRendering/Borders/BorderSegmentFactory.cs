// Stand-in for the reporting engine's maker of border edges by border type (BorderSegmentFactory); compiled into the image rendering part, only the
// members the parts in this repository use.
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal static class BorderSegmentFactory
    {
        /// <summary>
        /// The segment for the edge, or null when the edge has no border or no width.
        /// </summary>
        public static BorderSegment Create(CanvasBase canvas, Border.Edge edge, BorderStyle borderStyle)
        {
            LineStyle style;
            LineStyle line1;
            LineStyle line2;
            switch (edge)
            {
                case Border.Edge.Top:
                    style = borderStyle.Top; line1 = borderStyle.Left; line2 = borderStyle.Right;
                    break;
                case Border.Edge.Bottom:
                    style = borderStyle.Bottom; line1 = borderStyle.Left; line2 = borderStyle.Right;
                    break;
                case Border.Edge.Left:
                    style = borderStyle.Left; line1 = borderStyle.Top; line2 = borderStyle.Bottom;
                    break;
                default:
                    style = borderStyle.Right; line1 = borderStyle.Top; line2 = borderStyle.Bottom;
                    break;
            }

            if (style.Width <= 0)
            {
                return null;
            }

            switch (style.Type)
            {
                case BorderType.Solid:
                case BorderType.Double:
                    return new LineSegment(canvas, edge, style, line1, line2);
                case BorderType.Dashed:
                    return new DashedSegment(canvas, edge, style, line1, line2);
                case BorderType.Dotted:
                    return new DottedSegment(canvas, edge, style, line1, line2);
                case BorderType.Groove:
                case BorderType.Inset:
                    return new InsetSegment(canvas, edge, style, line1, line2);
                case BorderType.Ridge:
                    return new RidgeSegment(canvas, edge, style, line1, line2);
                case BorderType.Outset:
                    return new OutsetSegment(canvas, edge, style, line1, line2);
                default:
                    return null;
            }
        }
    }
}
