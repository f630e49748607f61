/*
 * Base for rendering extensions whose output is built as a document object. The writer hook asks
 * the subclass for a document, wraps it in a DocumentWriter and keeps it in a field. Disposing the
 * extension then also disposes that document before the base disposal runs.
 */
using System.Collections;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Writing;

namespace Telerik.Reporting.BaseRendering
{
    internal abstract class DocumentRenderingExtensionBase : RenderingExtensionBase
    {
        private IDocument document;

        internal abstract IDocument CreateDocument(IDictionary renderingContext, IDictionary deviceInfo,
            CreateStream createStreamCallback, Drawing.PageSettings pageSettings);

        protected override IWriter CreateWriter(IDictionary renderingContext, IDictionary deviceInfo,
            CreateStream createStreamCallback, Drawing.PageSettings pageSettings)
        {
            this.document = CreateDocument(renderingContext, deviceInfo, createStreamCallback, pageSettings);

            return new DocumentWriter(this.document);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.document != null)
            {
                this.document.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
