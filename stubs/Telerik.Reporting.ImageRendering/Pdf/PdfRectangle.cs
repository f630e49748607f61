// Stand-in for the reporting engine's PDF rectangle (Telerik.Reporting.Pdf.PdfRectangle); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Drawing;

namespace Telerik.Reporting.Pdf
{
    internal struct PdfRectangle
    {
        public PdfRectangle(PointF location, SizeF size)
        {
            this.Location = location;
            this.Size = size;
        }

        public PointF Location { get; private set; }

        public SizeF Size { get; private set; }
    }
}
