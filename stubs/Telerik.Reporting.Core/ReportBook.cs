// Stand-in for the reporting engine's book of reports (Telerik.Reporting.ReportBook); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ReportBook : IReportDocument
    {
        public ReportBook()
        {
            this.Reports = new List<Report>();
        }

        public IList<Report> Reports { get; private set; }

        IEnumerable<Report> IReportDocument.Reports
        {
            get { return this.Reports; }
        }
    }
}
