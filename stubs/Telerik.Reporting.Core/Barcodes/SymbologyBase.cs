// Stand-in for the reporting engine's barcode symbology (Telerik.Reporting.Barcodes.SymbologyBase); the barcode renderer is not rebuilt: it draws nothing; only the members the engine parts in this
// repository use.
using System.Drawing;

namespace Telerik.Reporting.Barcodes
{
    public abstract class SymbologyBase
    {
        public float Module { get; set; }

        public Font Font { get; set; }

        public virtual void Draw(Graphics graphics, RectangleF bounds)
        {
        }
    }
}
