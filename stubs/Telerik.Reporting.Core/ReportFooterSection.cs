// Stand-in for the reporting engine's report footer section (Telerik.Reporting.ReportFooterSection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ReportFooterSection : ReportSection
    {
    }
}
