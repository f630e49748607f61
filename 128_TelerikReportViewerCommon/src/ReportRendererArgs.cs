/*
 * Bundle of inputs for ReportRenderer.Render, set only by the constructor.
 */
namespace Telerik.ReportViewer.Common
{
using System.Collections;
using System.Collections.Generic;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

class ReportRendererArgs
{
    public string Format { get; private set; }
    public Hashtable DeviceInfo { get; private set; }
    public IRenderingContext RenderingContext { get; private set; }
    /// <summary>
    /// A non-null callback selects streaming output; null makes Render return the document as a
    /// byte buffer.
    /// </summary>
    public CreateStream CreateStreamCallback { get; private set; }
    /// <summary>
    /// When null, Render processes ReportSource first; when supplied, ReportSource is not used.
    /// </summary>
    public IList<Report> ProcessingReports { get; private set; }
    public ReportSource ReportSource { get; private set; }

    public ReportRendererArgs(string format, ReportSource reportSource, IList<Report> processingReports, Hashtable deviceInfo, IRenderingContext renderingContext, CreateStream createStreamCallback)
    {
        this.Format = format;
        this.ReportSource = reportSource;
        this.ProcessingReports = processingReports;
        this.DeviceInfo = deviceInfo;
        this.RenderingContext = renderingContext;
        this.CreateStreamCallback = createStreamCallback;
    }
}
}
