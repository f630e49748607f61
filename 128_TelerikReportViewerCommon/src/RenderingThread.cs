/*
 * Runs a report render on a dedicated background thread and reports the outcome through the
 * completion callback carried in the arguments. BeginRender packs the inputs into
 * RenderingThreadArgs and starts the thread, which calls ReportRenderer.Render and then the
 * callback. Cancel aborts the thread and can wait for it to end. An abort becomes a result whose
 * exception is OperationCanceledException. The worker clears the thread field itself when it
 * finishes, and IsRendering relies on that field.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using Telerik.Reporting.Processing;
using Telerik.Reporting;

sealed class RenderingThread
{
    /// <summary>
    /// Current worker, replaced on each BeginRender, so one instance tracks only the most recent
    /// render.
    /// </summary>
    private Thread workerThread;

    internal bool IsRendering
    {
        get { return this.workerThread != null && this.workerThread.IsAlive; }
    }

    internal void BeginRender(string format, ReportSource reportSource, IList<Report> processingReports, Hashtable deviceInfo, IRenderingContext renderingContext, PostRenderArgs postRenderArgs, CreateStream createStreamCallback, RenderingCompleteCallback renderingComplete)
    {
        RenderingThreadArgs args = new RenderingThreadArgs(format, reportSource, processingReports, deviceInfo, renderingContext, postRenderArgs, createStreamCallback, renderingComplete);
            
        this.StartThread(args);
    }

    /// <summary>
    /// Returns true at once when nothing is running. Otherwise the thread is aborted and, for a
    /// non-zero timeout, joined for up to that many milliseconds, returning whether it ended. A
    /// zero timeout returns false without waiting.
    /// </summary>
    internal bool Cancel(int millisecondsTimeout)
    {
        if (this.IsRendering)
        {
            try
            {
                this.workerThread.Abort();
            }
            catch (ThreadStateException)
            {
                // An abort on a thread that has already finished is ignored; the exception
                // propagates only while the thread is still alive.
                if (this.IsRendering)
                {
                    throw;
                }
            }
        }
        else
        {
            return true;
        }

        return millisecondsTimeout != 0 && this.workerThread != null && this.workerThread.Join(millisecondsTimeout);
    }

    private void StartThread(RenderingThreadArgs args)
    {
        this.workerThread = new Thread(this.ThreadFunc);
        this.workerThread.Name = "Rendering";
        // Background, so an unfinished render does not keep the process alive.
        this.workerThread.IsBackground = true;
        // Must be set before Start, because the apartment state cannot be changed once the thread
        // runs.
        this.workerThread.SetApartmentState(ApartmentState.STA);
        try
        {
            // The worker uses the caller's culture. If copying it is denied, the error is written
            // to the console and the thread starts with its default culture.
            this.workerThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            this.workerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
        }
        catch (SecurityException ex)
        {
            Console.Write(ex);
        }

        this.workerThread.Start(args);
    }

    private void ThreadFunc(object o)
    {
        RenderingThreadArgs args = (RenderingThreadArgs)o;
        ReportRendererResult renderingResult = null;
        try
        {
            renderingResult = ReportRenderer.Render(args);
        }
        catch (ThreadAbortException)
        {
            // Render catches ordinary exceptions itself, so only an abort lands here, and it is
            // turned into a result that ReportRendererResult.Cancel detects. The runtime rethrows
            // the abort after this block, but the finally block still runs.
            renderingResult = new ReportRendererResult { Exception = new OperationCanceledException() };
        }
        finally
        {
            // The callback runs on this worker thread before workerThread is cleared, so
            // IsRendering can still be true inside it.
            var rendered = args.RenderingComplete;
            if (rendered != null)
            {
                rendered(renderingResult, args.PostRenderArgs);
            }

            this.workerThread = null;
        }
    }
}
}
