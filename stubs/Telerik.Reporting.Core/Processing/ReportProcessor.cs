// Stand-in for the reporting engine's report processing and rendering engine, which is not part of this build (Telerik.Reporting.Processing.ReportProcessor); only the members the engine parts in
// this repository use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    /// <summary>
    /// Processing hands back the report a report source holds; the rendering engine itself is not
    /// in this build, so rendering refuses with NotSupportedException.
    /// </summary>
    public class ReportProcessor
    {
        public IList<Report> ProcessReport(ReportSource reportSource, Hashtable deviceInfo, IRenderingContext renderingContext)
        {
            InstanceReportSource instance = reportSource as InstanceReportSource;
            Report report = instance == null ? null : instance.ReportDocument as Report;
            if (report == null)
            {
                throw new NotSupportedException("Only a report instance can be processed in this build.");
            }

            return new List<Report> { report };
        }

        public static void RenderCore(string format, IList<Report> reports, Hashtable deviceInfo, RenderingContext renderingContext, CreateStream createStream)
        {
            throw new NotSupportedException("The rendering engine is not part of this build.");
        }

        public static RenderingResult RenderReport(string format, IList<Report> reports, Hashtable deviceInfo, RenderingContext renderingContext)
        {
            throw new NotSupportedException("The rendering engine is not part of this build.");
        }
    }
}
