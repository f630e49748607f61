// Stands in for more of Telerik UI for WPF's ChartView: the axes' label settings, the numerical and date-time axes with their visible
// ranges, the line, point, step-area, range-bar and radar series kinds, series label definitions, the combine modes, a polar data point
// and the chart's empty content, annotations and indicators; they keep their settings and draw nothing.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Charting
{
    public enum AxisPlotMode
    {
        BetweenTicks,
        OnTicks,
        OnTicksPadded
    }

    public enum ChartSeriesCombineMode
    {
        None,
        Cluster,
        Stack,
        Stack100
    }

    public class PolarDataPoint : DataPoint
    {
        public double Value { get; set; }

        public double Angle { get; set; }
    }
}

namespace Telerik.Windows.Controls.ChartView
{
    public abstract partial class CartesianAxis
    {
        public object Title { get; set; }

        public AxisLabelFitMode LabelFitMode { get; set; }

        public DataTemplate LabelTemplate { get; set; }

        public string LabelFormat { get; set; }

        public int LabelInterval { get; set; } = 1;

        public bool IsInverse { get; set; }
    }

    public abstract class NumericalAxis : CartesianAxis
    {
        /// <summary>The range the axis shows; the stand-in does not zoom, so it is the axis' set range.</summary>
        public ValueRange<double> ActualVisibleRange => this is LinearAxis linear ? linear.ActualRange : default(ValueRange<double>);
    }

    public class DateTimeContinuousAxis : CartesianAxis
    {
        public DateTime Minimum { get; set; } = DateTime.MinValue;

        public DateTime Maximum { get; set; } = DateTime.MaxValue;

        public int MaximumTicks { get; set; } = 31;

        public AxisPlotMode PlotMode { get; set; }

        /// <summary>The range the axis shows; the stand-in does not zoom, so it is the axis' set range.</summary>
        public ValueRange<DateTime> ActualVisibleRange => new ValueRange<DateTime>(this.Minimum, this.Maximum);
    }

    public class ChartSeriesLabelDefinition
    {
        public DataTemplate Template { get; set; }

        public string Format { get; set; }
    }

    public abstract class CategoricalSeriesBase : CartesianSeries
    {
        public DataPointBinding CategoryBinding { get; set; }

        public DataPointBinding ValueBinding { get; set; }

        public ChartSeriesCombineMode CombineMode { get; set; }

        public Collection<ChartSeriesLabelDefinition> LabelDefinitions { get; } = new Collection<ChartSeriesLabelDefinition>();
    }

    public class LineSeries : CategoricalSeriesBase
    {
        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class PointSeries : CategoricalSeriesBase
    {
    }

    public class StepAreaSeries : CategoricalSeriesBase
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class RangeBarSeries : CategoricalSeriesBase
    {
        public DataPointBinding LowBinding { get; set; }

        public DataPointBinding HighBinding { get; set; }
    }

    public class ScatterPointSeries : CartesianSeries
    {
        public DataPointBinding XValueBinding { get; set; }

        public DataPointBinding YValueBinding { get; set; }

        public Collection<ChartSeriesLabelDefinition> LabelDefinitions { get; } = new Collection<ChartSeriesLabelDefinition>();
    }

    public class ScatterLineSeries : ScatterPointSeries
    {
        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class RadarLineSeries : PolarSeries
    {
        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }
}

namespace Telerik.Windows.Controls
{
    public partial class RadCartesianChart
    {
        public object EmptyContent { get; set; }

        public Collection<object> Annotations { get; } = new Collection<object>();

        public Collection<object> Indicators { get; } = new Collection<object>();
    }

    public partial class RadPolarChart
    {
        public object EmptyContent { get; set; }
    }
}
