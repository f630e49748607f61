// Stand-in for the reporting engine's report header section (Telerik.Reporting.ReportHeaderSection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ReportHeaderSection : ReportSection
    {
    }
}
