/*
 * Outcome of one render: document bytes or streamed metadata, the page count and any exception,
 * with defaults for whatever was not produced.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

sealed class ReportRendererResult
{
    public string DocumentName = string.Empty;
    public string Extension = string.Empty;
    public string MimeType = string.Empty;
    public IList<BookmarkNode> BookmarkNodes = null;
    public bool DocumentMapAvailable = false;
    public IList<ActionInfo> Actions = null;

    public ReportDocumentState ReportDocumentState = null;

    public byte[] Buffer = null;
    public int PageCount = 0;
    public Exception Exception = null;
    public Encoding Encoding = null;
    public bool Success
    {
        get { return null == this.Exception; }
    }

    /// <summary>
    /// A cancelled render carries an OperationCanceledException, so Cancel is true and Success is
    /// false.
    /// </summary>
    public bool Cancel
    {
        get
        {
            return this.Exception is OperationCanceledException;
        }
    }

    public IList<Report> ProcessingReports;
    public IRenderingContext RenderingContext;
}
}
