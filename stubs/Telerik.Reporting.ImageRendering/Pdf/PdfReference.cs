// Stand-in for the reporting engine's indirect PDF object reference (Telerik.Reporting.Pdf.PdfReference); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Pdf
{
    internal class PdfReference
    {
        public PdfReference(object value)
        {
            this.Value = value;
        }

        public object Value { get; private set; }
    }
}
