// Stand-in for the reporting engine's page tree of a PDF document (Telerik.Reporting.Pdf.PdfPages); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Pdf
{
    internal class PdfPages
    {
        public List<PdfReference> PagesArray { get; } = new List<PdfReference>();
    }
}
