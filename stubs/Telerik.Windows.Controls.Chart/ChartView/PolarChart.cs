// Stands in for the polar chart of Telerik UI for WPF's ChartView (RadPolarChart, its value and angle axes, the polar series and the
// data tuple a screen point converts to): holds axes, series and start angle, and converts a point of the plot into its value and angle.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Charting;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Charting
{
    public struct DataTuple
    {
        public DataTuple(object firstValue, object secondValue)
        {
            this.FirstValue = firstValue;
            this.SecondValue = secondValue;
        }

        public object FirstValue { get; }

        public object SecondValue { get; }
    }
}

namespace Telerik.Windows.Controls.ChartView
{
    public abstract class ChartSeries : Control
    {
        public IEnumerable ItemsSource { get; set; }

        public DataTemplate PointTemplate { get; set; }

        public object DisplayName { get; set; }
    }

    public abstract class PolarSeries : ChartSeries
    {
        public DataPointBinding ValueBinding { get; set; }

        public DataPointBinding AngleBinding { get; set; }
    }

    public class PolarPointSeries : PolarSeries
    {
    }

    public class PolarLineSeries : PolarSeries
    {
        public bool IsClosed { get; set; } = true;

        public bool AutoSortPoints { get; set; } = true;

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class PolarAreaSeries : PolarLineSeries
    {
        public Brush Fill { get; set; }
    }

    public class PropertyNameDataPointBinding : DataPointBinding
    {
        public PropertyNameDataPointBinding(string propertyName)
            : base(propertyName)
        {
        }
    }

    public class PolarAxis : Control
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; } = 100;

        public bool ShowLabels { get; set; } = true;

        public string LabelFormat { get; set; }
    }

    public abstract class RadialAxis : Control
    {
        public DataTemplate LabelTemplate { get; set; }
    }

    public class NumericRadialAxis : RadialAxis
    {
        public SweepDirection Direction { get; set; } = SweepDirection.Counterclockwise;

        public string LabelFormat { get; set; }

        public double MajorStep { get; set; }
    }

    public class ChartPanOffsetChangedEventArgs : EventArgs
    {
        public ChartPanOffsetChangedEventArgs(Point oldPanOffset, Point newPanOffset)
        {
            this.OldPanOffset = oldPanOffset;
            this.NewPanOffset = newPanOffset;
        }

        public Point OldPanOffset { get; }

        public Point NewPanOffset { get; }
    }
}

namespace Telerik.Windows.Controls
{
    [ContentProperty("Series")]
    public partial class RadPolarChart : Control
    {
        public PolarAxis PolarAxis { get; set; }

        public RadialAxis RadialAxis { get; set; }

        public Collection<PolarSeries> Series { get; } = new Collection<PolarSeries>();

        /// <summary>The angle, in degrees counterclockwise from the positive x direction, where the angle axis starts.</summary>
        public double StartAngle { get; set; }

        /// <summary>
        /// The value (distance from the centre, scaled onto the polar axis' range) and the angle (degrees counterclockwise from the
        /// positive x direction, 0 to 360) of a point of the plot, whose centre is the control's centre.
        /// </summary>
        public DataTuple ConvertPointToData(Point point)
        {
            double radius = System.Math.Min(this.ActualWidth, this.ActualHeight) / 2;
            if (radius <= 0)
            {
                return new DataTuple(null, null);
            }

            double dx = point.X - this.ActualWidth / 2;
            double dy = this.ActualHeight / 2 - point.Y;
            double minimum = this.PolarAxis?.Minimum ?? 0;
            double maximum = this.PolarAxis?.Maximum ?? 100;
            double value = minimum + System.Math.Sqrt(dx * dx + dy * dy) / radius * (maximum - minimum);
            double angle = System.Math.Atan2(dy, dx) * 180 / System.Math.PI;
            return new DataTuple(value, angle < 0 ? angle + 360 : angle);
        }
    }
}
