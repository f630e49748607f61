// Stands in for Telerik.Windows.Controls.ChartView.ChartSelectionChangedEventArgs of Telerik UI for WPF: the points added to and removed from a chart's selection.
using System;
using System.Collections.Generic;
using Telerik.Charting;

namespace Telerik.Windows.Controls.ChartView
{
    public class ChartSelectionChangedEventArgs : EventArgs
    {
        public ChartSelectionChangedEventArgs(IList<DataPoint> addedPoints, IList<DataPoint> removedPoints)
        {
            this.AddedPoints = addedPoints;
            this.RemovedPoints = removedPoints;
        }

        public IList<DataPoint> AddedPoints { get; }

        public IList<DataPoint> RemovedPoints { get; }
    }
}
