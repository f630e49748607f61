/*
 * Prints a report while it is still being rendered to images on another thread. Print starts a
 * RenderingThread in IMAGE format with this document's CreateStream as the stream callback, then
 * calls the blocking PrintDocument.Print on the calling thread. Each rendered page raises
 * OnPageReady, which counts it and signals the event. Each printed page calls OnQueryPageSettings,
 * which waits until enough pages are ready or rendering has ended. The completion callback calls
 * EndPrinting, which releases any waiting print request.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Threading;
using Telerik.Reporting;
using Telerik.Reporting.Cache.Interfaces;
using Telerik.Reporting.Processing;

class ReportViewerPrintDocument : ReportPrintDocument
{
    /// <summary>
    /// Starts signaled. It is reset only when the printer must wait, and set by each ready page and
    /// by EndPrinting.
    /// </summary>
    private readonly ManualResetEvent printEvent;
    private readonly object syncRoot;

    /// <summary>
    /// True from BeginPrinting until rendering completes; while it is false, page requests never
    /// wait.
    /// </summary>
    private bool printPending;
    private int printPages;
    private int totalPages;

    public ReportViewerPrintDocument(ICache cache)
        : base(cache)
    {
        this.printEvent = new ManualResetEvent(true);
        this.syncRoot = new object();
    }

    public static void Print(string documentName, IList<Report> processingReports, Hashtable deviceInfo, IRenderingContext renderingContext, PrinterSettings printerSettings)
    {
        using (var cache = Telerik.Reporting.Cache.CacheFactory.CreateConfigCache())
        {
            // The cache is disposed once BeginPrinting returns.
            var reportPrintDocument = new ReportViewerPrintDocument(cache);
            reportPrintDocument.DocumentName = documentName;
            reportPrintDocument.PrinterSettings = printerSettings;

            var renderingThread = new RenderingThread();
            renderingThread.BeginRender("IMAGE", null, processingReports, deviceInfo, renderingContext, null, reportPrintDocument.CreateStream,
                delegate(ReportRendererResult r, PostRenderArgs a) { reportPrintDocument.EndPrinting(); });

            reportPrintDocument.BeginPrinting();
        }
    }

    public void BeginPrinting()
    {
        this.printPending = true;
        this.Print();
    }

    public void EndPrinting()
    {
        lock (this.syncRoot)
        {
            // Runs on the rendering thread through the completion callback, whether rendering
            // succeeded, failed or was cancelled.
            this.printPages = 0;
            this.totalPages = 0;
            this.printPending = false;
            this.printEvent.Set();
        }
    }

    protected override void OnPageReady(EventArgs eventArgs)
    {
        base.OnPageReady(eventArgs);

        lock (this.syncRoot)
        {
            this.totalPages++;
            this.printEvent.Set();
        }
    }

    protected override void OnQueryPageSettings(QueryPageSettingsEventArgs eventArgs)
    {
        // Counts this request before waiting. Page n is released once more than n pages are ready,
        // so the first page waits for two pages or for rendering to end.
        this.printPages++;

        while (true)
        {
            lock (this.syncRoot)
            {
                if (!this.printPending || this.printPages < this.totalPages)
                {
                    break;
                }

                // Reset happens under the lock, so a Set from OnPageReady after this point is not
                // lost and the WaitOne below returns.
                this.printEvent.Reset();
            }

            this.printEvent.WaitOne();
        }

        base.OnQueryPageSettings(eventArgs);
    }
}
}
