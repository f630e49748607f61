// Stand-in for the reporting engine's PDF document (Telerik.Reporting.Pdf.PdfDocument); the PDF writer is not rebuilt: Save writes no bytes; compiled into the image rendering part, only the
// members the parts in this repository use.
using System;
using System.IO;

namespace Telerik.Reporting.Pdf
{
    internal class PdfDocument : IDisposable
    {
        public PdfDocumentInformation DocumentInformation { get; } = new PdfDocumentInformation();

        public PdfPages Pages { get; } = new PdfPages();

        public PdfOutline.PdfOutlineCollection Outlines { get; } = new PdfOutline.PdfOutlineCollection();

        public int PageNumber { get; set; }

        public PdfPageDictionary AddPage()
        {
            var page = new PdfPageDictionary();
            this.Pages.PagesArray.Add(new PdfReference(page));
            return page;
        }

        public void Save(Stream stream)
        {
        }

        public void Dispose()
        {
        }
    }
}
