// Stand-in for the reporting engine's drawing target of a barcode (Telerik.Reporting.Barcodes.IGraphics); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Barcodes
{
    internal interface IGraphics
    {
    }
}
