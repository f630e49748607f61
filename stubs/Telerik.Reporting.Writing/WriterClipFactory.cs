// Stand-in for the reporting engine's clip maker that cuts rectangles itself (Telerik.Reporting.Writing.WriterClipFactory); compiled into the Writing part, only the
// members the parts in this repository use.
using System.Drawing;

namespace Telerik.Reporting.Writing
{
    internal class WriterClipFactory : IClipFactory
    {
        public IPageClip CreateClip(RectangleF clipBounds)
        {
            return new RectangleClip(clipBounds);
        }

        private sealed class RectangleClip : IPageClip
        {
            private readonly RectangleF clip;

            public RectangleClip(RectangleF clip)
            {
                this.clip = clip;
            }

            public void ApplyClip(ref RectangleF rectangle)
            {
                rectangle = RectangleF.Intersect(rectangle, this.clip);
            }

            public void Dispose()
            {
            }
        }
    }
}
