// Stand-in for the reporting engine's ellipse of a shape outline (Telerik.Reporting.Drawing.Shapes.Ellipse); only the members the engine parts in this
// repository use.
using System.Drawing;

namespace Telerik.Reporting.Drawing.Shapes
{
    public class Ellipse : IShapeSegment
    {
        public RectangleF Rectangle { get; set; }
    }
}
