// Stand-in for the reporting engine's chart model of the chart engine (Telerik.Reporting.Charting.Chart); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Charting
{
    public class Chart
    {
    }
}
