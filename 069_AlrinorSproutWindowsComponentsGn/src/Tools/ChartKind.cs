/*
 * Lists the series styles a chart can be drawn with. No member has an explicit value, so Area is 0
 * and each later one counts up by one; inserting or reordering members changes the numbers of
 * every member that follows.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public enum ChartKind
    {
        Area,
        Bar,
        BarCluster,
        BarStacked,
        BarStacked100,
        CandleStick,
        AggregatedLine,
        Line,
        OpenHighLowClose,
        RangeBar,
        ScatterArea,
        ScatterLine,
        ScatterPoint,
        SplineArea,
        Spline,
        PolarArea,
        PolarLine,
        PolarPoint,
        RadarArea,
        RadarLine,
        RadarPoint,
        StepLine,
        StepArea,
        Point,
        Scatter,
        StackedBar,
        StackedBar100,
        StackedColumn,
        StackedColumn100,
        StackedSpline,
        StackedSpline100,
        StackedArea,
        StackedArea100,
        Column,
        PolarScatter,
        RadarSpline
    }
}
