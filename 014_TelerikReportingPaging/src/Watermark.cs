/*
 * Base for page watermarks. It holds the composition and the source watermark that subclasses use
 * in AddToPage, and reads the first- and last-page flags from the source on every access.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    internal abstract class Watermark
    {
        protected readonly IComposition composition;
        protected readonly Processing.Watermark watermark;

        public bool PrintOnFirstPage { get { return this.watermark.PrintOnFirstPage; } }
        public bool PrintOnLastPage { get { return this.watermark.PrintOnLastPage; } }

        public Watermark(IComposition composition, Processing.Watermark watermark)
        {
            this.composition = composition;
            this.watermark = watermark;
        }

        public abstract void AddToPage();
    }
}
