// Stand-in for the reporting engine's component that holds a chart model (Telerik.Reporting.Charting.IChartComponent); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Charting
{
    public interface IChartComponent
    {
        Chart Chart { get; }
    }
}
