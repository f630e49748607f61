/*
 * Registers the IMAGE rendering extension, whose OutputFormat defaults to TIFF and TiffCompression
 * to empty, and connects the shared rendering steps to a GDI+ document. The base writer is set to
 * emit interactive actions without adorners, pages are laid out by PageComposition, and each
 * document gets a new ImageRenderingContext wrapped in a DocumentGdi.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Reporting.BaseRendering;
using Telerik.Reporting.Interfaces.Attributes;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Paging.PhysicalPageLayout;
using Telerik.Reporting.Writing;
using Telerik.Reporting.Interfaces;
namespace Telerik.Reporting.ImageRendering
{
    using Telerik.Reporting.Processing;

    [ExtensionParameter("TiffCompression", typeof(string), "")]
    [ExtensionParameter("OutputFormat", typeof(string), "TIFF")]
    [ExtensionName("IMAGE")]
    [ExtensionLocalizedDescription("Description")]
    class ImageReport : DocumentRenderingExtensionBase
    {
        /// <summary>
        /// Parameter keys matching the ExtensionParameter names declared on the class.
        /// </summary>
        public const string OutputFormat = "OutputFormat";
        public const string TiffCompression = "TiffCompression";

        protected override IWriter CreateWriter(
            IDictionary renderingContext,
            IDictionary deviceInfo,
            CreateStream createStreamCallback,
            Drawing.PageSettings pageSettings)
        {
            IWriter writer = base.CreateWriter(renderingContext, deviceInfo, createStreamCallback, pageSettings);
            DocumentWriter documentWriter = writer as DocumentWriter;
            // The settings apply only when the base returns a DocumentWriter; any other writer is
            // returned unchanged.
            if (documentWriter != null)
            {
                documentWriter.ShouldWriteInteractiveActions = true;
                documentWriter.ShouldWriteAdorners = false;
            }
            return writer;
        }

        protected override IPager CreatePager(
            Report report,
            IDictionary renderingContext,
            IDictionary deviceInfo,
            EvaluateHeaderFooterExpressions evalHeaderFooterCallback,
            IMeasureContext measureContext)
        {
            return new PageComposition(report, renderingContext, deviceInfo, evalHeaderFooterCallback, measureContext);
        }

        internal override IDocument CreateDocument(
            IDictionary renderingContext,
            IDictionary deviceInfo,
            CreateStream createStreamCallback,
            Drawing.PageSettings pageSettings)
        {
            ImageRenderingContext context = new ImageRenderingContext(
                renderingContext,
                deviceInfo,
                createStreamCallback,
                pageSettings);

            return new DocumentGdi(context);
        }        
    }
}
