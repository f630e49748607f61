// Stand-in for the reporting engine's print document that prints rendered page images (Telerik.Reporting.Processing.ReportPrintDocument); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using Telerik.Reporting.Cache.Interfaces;

namespace Telerik.Reporting.Processing
{
    /// <summary>
    /// Collects the page streams a renderer creates; each new stream counts as a ready page.
    /// </summary>
    public class ReportPrintDocument : PrintDocument
    {
        private readonly ICache cache;
        private readonly List<Stream> pages = new List<Stream>();

        public ReportPrintDocument(ICache cache)
        {
            this.cache = cache;
        }

        public Stream CreateStream(string name, string extension, Encoding encoding, string mimeType)
        {
            MemoryStream page = new MemoryStream();
            this.pages.Add(page);
            this.OnPageReady(EventArgs.Empty);
            return page;
        }

        protected virtual void OnPageReady(EventArgs eventArgs)
        {
        }
    }
}
