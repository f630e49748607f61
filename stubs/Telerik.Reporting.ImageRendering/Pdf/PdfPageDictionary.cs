// Stand-in for the reporting engine's PDF page (Telerik.Reporting.Pdf.PdfPageDictionary); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Pdf
{
    internal class PdfPageDictionary
    {
        public float Width { get; set; }

        public float Height { get; set; }

        public void AddWebLink(PdfRectangle rectangle, string url)
        {
        }

        public void AddDocumentLink(PdfRectangle rectangle, PdfPageDictionary destinationPage, float left, float top)
        {
        }
    }
}
