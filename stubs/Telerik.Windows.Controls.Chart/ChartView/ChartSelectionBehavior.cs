// Stands in for Telerik.Windows.Controls.ChartView.ChartSelectionBehavior of Telerik UI for WPF: the point selection mode and its change event.
using System;

namespace Telerik.Windows.Controls.ChartView
{
    public class ChartSelectionBehavior : ChartBehavior
    {
        public ChartDataPointSelectionMode DataPointSelectionMode { get; set; }

        public event EventHandler<ChartSelectionChangedEventArgs> SelectionChanged;
    }
}
