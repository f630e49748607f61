// Stand-in for the reporting engine's report model type InstanceReportSource (report source that holds a report instance); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class InstanceReportSource : ReportSource
    {
        public object ReportDocument { get; set; }
    }
}
