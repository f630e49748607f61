// Stand-in for the reporting engine's Bezier segment of a shape outline (Telerik.Reporting.Drawing.Shapes.BezierSegment); only the members the engine parts in this
// repository use.
using System.Drawing;

namespace Telerik.Reporting.Drawing.Shapes
{
    public class BezierSegment : LineSegment
    {
        public PointF ControlPoint1 { get; set; }

        public PointF ControlPoint2 { get; set; }
    }
}
