// Stand-in for the reporting engine's page header section (Telerik.Reporting.PageHeaderSection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class PageHeaderSection : ReportSection
    {
    }
}
