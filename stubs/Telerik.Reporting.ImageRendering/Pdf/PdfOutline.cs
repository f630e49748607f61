// Stand-in for the reporting engine's PDF outline entry (Telerik.Reporting.Pdf.PdfOutline); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Pdf
{
    internal class PdfOutline
    {
        public string Title { get; set; }

        public PdfPageDictionary DestinationPage { get; set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public bool Expanded { get; set; }

        public PdfOutlineCollection Outlines { get; } = new PdfOutlineCollection();

        internal class PdfOutlineCollection : List<PdfOutline>
        {
        }
    }
}
