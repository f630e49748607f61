// Stand-in for the reporting engine's one edge of an item border (BorderSegment); compiled into the image rendering part, only the
// members the parts in this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.ImageRendering.Borders
{
    internal abstract class BorderSegment : IDisposable
    {
        protected readonly Border.Edge edge;
        protected readonly LineStyle style;
        protected readonly LineStyle line1;
        protected readonly LineStyle line2;

        protected BorderSegment(CanvasBase canvas, Border.Edge edge, LineStyle style, LineStyle line1, LineStyle line2)
        {
            this.edge = edge;
            this.style = style;
            this.line1 = line1;
            this.line2 = line2;
        }

        /// <summary>
        /// Draws the edge at the given position, between the two extents along it.
        /// </summary>
        internal abstract void Draw(CanvasBase canvas, float position, float extent1, float extent2, RectangleF parentClipBounds);

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
