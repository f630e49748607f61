// Stand-in for the reporting engine's panel item (Telerik.Reporting.Panel); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Panel : ReportItem
    {
    }
}
