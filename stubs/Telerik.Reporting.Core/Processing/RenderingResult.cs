// Stand-in for the reporting engine's rendered document (Telerik.Reporting.Processing.RenderingResult); only the members the engine parts in
// this repository use.
using System;
using System.Text;

namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        public string MimeType { get; set; }

        public string DocumentName { get; set; }

        public string Extension { get; set; }

        public Encoding Encoding { get; set; }

        public byte[] DocumentBytes { get; set; }
    }
}
