// Stand-in for the reporting engine's report model type SubReport (sub-report item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class SubReport : ReportItem
    {
        public ReportSource ReportSource { get; set; }
    }
}
