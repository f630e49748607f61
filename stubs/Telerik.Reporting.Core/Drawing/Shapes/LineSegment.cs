// Stand-in for the reporting engine's straight segment of a shape outline (Telerik.Reporting.Drawing.Shapes.LineSegment); only the members the engine parts in this
// repository use.
using System.Drawing;

namespace Telerik.Reporting.Drawing.Shapes
{
    public class LineSegment : IShapeSegment
    {
        public PointF StartPoint { get; set; }

        public PointF EndPoint { get; set; }
    }
}
