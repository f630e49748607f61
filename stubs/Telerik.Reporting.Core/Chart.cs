// Stand-in for the reporting engine's report model type Chart (chart item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Chart : DataItem, Charting.IChartComponent
    {
        private readonly Charting.Chart chart = new Charting.Chart();

        Charting.Chart Charting.IChartComponent.Chart
        {
            get { return this.chart; }
        }
    }
}
