// Stand-in for the reporting engine's order of a PDF transform (Telerik.Reporting.Pdf.Drawing.PdfMatrixOrder); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Pdf.Drawing
{
    internal enum PdfMatrixOrder
    {
        Prepend,
        Append
    }
}
