// Stand-in for the reporting engine's shape outline made of segments (Telerik.Reporting.Drawing.Shapes.ShapeBase); only the members the engine parts in this
// repository use.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Telerik.Reporting.Drawing.Shapes
{
    public abstract class ShapeBase : IEnumerable<IShapeSegment>
    {
        private readonly List<IShapeSegment> segments = new List<IShapeSegment>();

        public RectangleF Bounds { get; set; }

        public void Add(IShapeSegment segment)
        {
            this.segments.Add(segment);
        }

        public IEnumerator<IShapeSegment> GetEnumerator()
        {
            return this.segments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
