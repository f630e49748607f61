// Stand-in for the reporting engine's barcode drawing target over GDI+ (GraphicsProxy); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Drawing;
using Telerik.Reporting.Barcodes;

namespace Telerik.Reporting.ImageRendering
{
    internal class GraphicsProxy : IGraphics
    {
        public GraphicsProxy(Graphics graphics)
        {
            this.Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }
}
