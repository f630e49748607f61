// Stand-in for the reporting engine's saved PDF graphics state (Telerik.Reporting.Pdf.Drawing.PdfGraphicsState); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Pdf.Drawing
{
    internal class PdfGraphicsState
    {
    }
}
