// Stands in for the pan-offset notification of Telerik UI for WPF's RadCartesianChart: raised whenever the chart's PanOffset changes.
using System;
using System.Windows;
using Telerik.Windows.Controls.ChartView;

namespace Telerik.Windows.Controls
{
    public partial class RadCartesianChart
    {
        public event EventHandler<ChartPanOffsetChangedEventArgs> PanOffsetChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == PanOffsetProperty)
            {
                this.PanOffsetChanged?.Invoke(this, new ChartPanOffsetChangedEventArgs((Point)e.OldValue, (Point)e.NewValue));
            }
        }
    }
}

namespace Telerik.Windows.Controls
{
    public partial class RadCartesianChart
    {
        /// <summary>How the chart's axis labels are placed (for example "Ticks"); the stand-in only keeps the setting.</summary>
        public string AxisLabelRendering { get; set; }
    }
}
