/*
 * Event data listing the chart data item collections added to and removed from a selection. Both
 * lists are stored as passed, without a null check or a copy.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public sealed class ChartDataItemCollectionSelectionChangedEventArgs : EventArgs
    {
        public ChartDataItemCollectionSelectionChangedEventArgs(IList<ChartDataItemCollection> addedChartDataItemCollections,
                                                                IList<ChartDataItemCollection> removedChartDataItemCollections)
        {
            this.AddedChartDataItemCollections = addedChartDataItemCollections;
            this.RemovedChartDataItemCollections = removedChartDataItemCollections;
        }

        /// <summary>
        /// The private setters stop the lists from being replaced, but their contents can still
        /// change.
        /// </summary>
        public IList<ChartDataItemCollection> AddedChartDataItemCollections { get; private set; }
        public IList<ChartDataItemCollection> RemovedChartDataItemCollections { get; private set; }
    }
}
