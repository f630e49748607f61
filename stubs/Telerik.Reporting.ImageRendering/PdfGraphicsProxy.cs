// Stand-in for the reporting engine's barcode drawing target over a canvas (PdfGraphicsProxy); compiled into the image rendering part, only the
// members the parts in this repository use.
using Telerik.Reporting.Barcodes;

namespace Telerik.Reporting.ImageRendering
{
    internal class PdfGraphicsProxy : IGraphics
    {
        public PdfGraphicsProxy(CanvasBase canvas)
        {
            this.Canvas = canvas;
        }

        public CanvasBase Canvas { get; private set; }
    }
}
