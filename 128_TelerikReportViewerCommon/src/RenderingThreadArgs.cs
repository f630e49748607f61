/*
 * Extends the renderer arguments with what the rendering thread needs after rendering: the
 * completion callback, and the PostRenderArgs passed back to it unchanged.
 */
namespace Telerik.ReportViewer.Common
{
using System.Collections;
using System.Collections.Generic;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

class RenderingThreadArgs : ReportRendererArgs
{
    public PostRenderArgs PostRenderArgs { get; private set; }
    public RenderingCompleteCallback RenderingComplete { get; private set; }

    /// <summary>
    /// Either extra argument may be null; ThreadFunc skips a null callback.
    /// </summary>
    public RenderingThreadArgs(string format, ReportSource reportSource, IList<Report> processingReports, Hashtable deviceInfo, IRenderingContext renderingContext, PostRenderArgs postRenderArgs, CreateStream createStreamCallback, RenderingCompleteCallback renderingComplete) :
        base(format, reportSource, processingReports, deviceInfo, renderingContext, createStreamCallback)
    {
        this.PostRenderArgs = postRenderArgs;
        this.RenderingComplete = renderingComplete;
    }
}
}
