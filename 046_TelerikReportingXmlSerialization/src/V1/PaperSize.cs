/*
 * Exposes the paper size of a PageSettings as separate Width and Height values that are read from
 * and written to the settings.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization.V1
{
    class PaperSize
    {
        private readonly PageSettings pageSettings;

        public Unit Width
        {
            get
            {
                return this.pageSettings.PaperSize.Width;
            }
            set
            {
                // The size is replaced as a whole and the other side is kept; for example, Width
                // 8.5in on an 8x11in size gives 8.5x11in.
                this.pageSettings.PaperSize = new SizeU(value, this.Height);
            }
        }
        
        public Unit Height
        {
            get
            {
                return this.pageSettings.PaperSize.Height;
            }
            set
            {
                this.pageSettings.PaperSize = new SizeU(this.Width, value);
            }
        }

        public PaperSize(PageSettings pageSettings)
        {
            this.pageSettings = pageSettings;
        }
    }
}
