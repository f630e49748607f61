// Stand-in for the reporting engine's PDF document information (Telerik.Reporting.Pdf.PdfDocumentInformation); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Pdf
{
    internal class PdfDocumentInformation
    {
        public string Creator { get; set; }

        public string Producer { get; set; }
    }
}
