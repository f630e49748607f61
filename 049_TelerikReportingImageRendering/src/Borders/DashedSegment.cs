using System.Security.Permissions;

namespace Telerik.Reporting.ImageRendering.Borders
{
    /// <summary>
    /// A subclass of the LineSegment class.
    /// The line is represented by dashed line (line pattern of the pen is Dash).
    /// </summary>
    class DashedSegment : LineSegment
    {
        internal DashedSegment(
           CanvasBase canvas,
           Telerik.Reporting.ImageRendering.Border.Edge edge,
           LineStyle style,
           LineStyle line1,
           LineStyle line2)
           : base(canvas, edge, style, line1, line2)
        {
            // Same geometry as a solid segment, drawn with a dashed pen.
            this.pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        }
    }
}
