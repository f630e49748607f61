// Stand-in for the reporting engine's page footer section (Telerik.Reporting.PageFooterSection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class PageFooterSection : ReportSection
    {
    }
}
