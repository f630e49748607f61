/*
 * Processes and renders a report in one call and packages the outcome in a ReportRendererResult.
 * If no processed reports are supplied, they are produced from the report source first. With a
 * stream callback, output goes to that callback, and the document map, actions and document state
 * are read back from the rendering context. Without one, the whole document comes back as a byte
 * buffer with its MIME type, extension and encoding. Any exception is stored in the result, and
 * fields not reached keep their defaults.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections.Generic;
using System.Text;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Collections;

internal static class ReportRenderer
{
    public static ReportRendererResult Render(ReportRendererArgs args)
    {
        int pageCount = 0;
        string mimeType = String.Empty;
        string extension = String.Empty;
        Encoding encoding = null;
        string documentName = String.Empty;
        byte[] buffer = null;
        Exception exception = null;

        IList<BookmarkNode> bookmarkNodes = null;
        bool documentMapAvailable = false;
        IList<ActionInfo> actions = null;

        ReportDocumentState reportDocumentState = null;

        IList<Report> processingReports = args.ProcessingReports;
        IRenderingContext renderingContext = args.RenderingContext;

        try
        {
            if (processingReports == null)
            {
                ReportProcessor reportProcessor = new ReportProcessor();
                processingReports = reportProcessor.ProcessReport(args.ReportSource, args.DeviceInfo, renderingContext);
            }

            // Rendering writes into a copy instead of the caller's context, but the result carries
            // the original context, not this copy.
            RenderingContext clonedRenderingContext = new RenderingContext(renderingContext);
            if (args.CreateStreamCallback != null)
            {
                // Stream mode leaves Buffer, MimeType, Extension and Encoding at their defaults;
                // the renderer reports its outputs through the context entries read below.
                ReportProcessor.RenderCore(args.Format, processingReports, args.DeviceInfo, clonedRenderingContext, args.CreateStreamCallback);
                documentName = clonedRenderingContext["DocumentName"] as string;

                bookmarkNodes = clonedRenderingContext["DocumentMapNodes"] as IList<BookmarkNode>;
                // Unboxed directly, so an entry that is not a boxed bool throws and is reported as
                // the result's exception.
                documentMapAvailable = (bool)clonedRenderingContext["DocumentMapAvailable"];

                actions = clonedRenderingContext["Actions"] as IList<ActionInfo>;

                reportDocumentState = clonedRenderingContext["ReportDocumentState"] as ReportDocumentState;
            }
            else
            {
                RenderingResult renderingResult = ReportProcessor.RenderReport(args.Format, processingReports, args.DeviceInfo, clonedRenderingContext);

                mimeType = renderingResult.MimeType;
                documentName = renderingResult.DocumentName;
                extension = renderingResult.Extension;
                encoding = renderingResult.Encoding;
                buffer = renderingResult.DocumentBytes;
            }

            // Read in both modes; as with the bool above, an entry that is not a boxed int fails
            // the whole render.
            pageCount = (int)clonedRenderingContext["OutputPageCount"];
        }
        catch (Exception caughtException)
        {
            exception = caughtException;
        }

        // ProcessingReports holds the reports actually used, including any processed here, so a
        // later render can pass them in and skip processing.
        return new ReportRendererResult
        {
            Buffer = buffer,
            DocumentName = documentName,
            Extension = extension,
            MimeType = mimeType,
            Encoding = encoding,
            Exception = exception,
            BookmarkNodes = bookmarkNodes,
            DocumentMapAvailable = documentMapAvailable,
            Actions = actions,
            ReportDocumentState = reportDocumentState,
            ProcessingReports = processingReports,
            RenderingContext = renderingContext,
            PageCount = pageCount,
        };
    }
}
}
