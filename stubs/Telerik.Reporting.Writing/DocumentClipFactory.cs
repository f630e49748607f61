// Stand-in for the reporting engine's clip maker for documents that clip natively (Telerik.Reporting.Writing.DocumentClipFactory); compiled into the Writing part, only the
// members the parts in this repository use.
using System.Drawing;

namespace Telerik.Reporting.Writing
{
    internal class DocumentClipFactory : IClipFactory
    {
        private readonly IDocument document;

        public DocumentClipFactory(IDocument document)
        {
            this.document = document;
        }

        public IPageClip CreateClip(RectangleF clipBounds)
        {
            return this.document.CreateClip(clipBounds);
        }
    }
}
