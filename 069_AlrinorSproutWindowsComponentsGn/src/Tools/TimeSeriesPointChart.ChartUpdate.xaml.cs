/*
 * Refreshes the time series chart by clearing its series, showing it with loading text, and then
 * passing each cartesian item in the filtered collection the current visible X and Y ranges of the
 * chart's axes so the item can recompute its statistics. All of this runs inside one delegate
 * handed to ExecuteAndLogTime, and nothing happens if the chart part is absent.
 */
using Alrinor.Sprout.Branding;
using static Alrinor.Sprout.Utility.Diagnostics;
using Alrinor.Sprout.Windows;
using NLog;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Charting;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>
    /// Interaction logic for TimeSeriesPointChart.xaml
    /// </summary>
    public partial class TimeSeriesPointChart : UserControl
    {
        #region Chart methods


        /// <summary>
        /// Updates the chart.
        /// </summary>
        internal void UpdateChart()
        {
            // The delegate is passed together with a label, Logger and the Info level.
            ExecuteAndLogTime(() =>
            {
                // Clear series
                if (this.PART_RadCartesianChart == null)
                    return;

                this.PART_RadCartesianChart.Series.Clear();

                // The chart is made visible right after its series are cleared, so the loading
                // text set next can show while it is empty.
                this.PART_RadCartesianChart.Visibility = Visibility.Visible;

                // Set the empty content
                this.PART_RadCartesianChart.EmptyContent = Properties.Resources.Chart_Loading;

                // The filtered items are copied to an array, so the loop below works on a fixed
                // snapshot.
                var array = FilteredChartItemCollection.ToArray();

                // For cartesian chart do not flush view otherwise the default zoom will be
                // lost
                Boolean initialize = true;

                // Compute data statistics
                foreach (var item in array.Where(x => x.IsCartesianChart()))
                {
                    CartesianAxis axis = (CartesianAxis)this.PART_RadCartesianChart.HorizontalAxis;
                    IComparable minX = null;
                    IComparable maxX = null;

                    LinearAxis linearAxis = axis as LinearAxis;
                    DateTimeContinuousAxis dateTimeContinuousAxis = axis as DateTimeContinuousAxis;

                    // Only linear and date-time horizontal axes give X bounds. With any other axis
                    // type, minX and maxX stay null and are passed on as null.
                    if (linearAxis != null)
                    {
                        // ActualVisibleRange is the range currently shown. For example, a linear
                        // axis zoomed to 10..20 gives minX 10 and maxX 20.
                        minX = (IComparable)linearAxis.ActualVisibleRange.Minimum;
                        maxX = (IComparable)linearAxis.ActualVisibleRange.Maximum;
                    }
                    else if (dateTimeContinuousAxis != null)
                    {
                        minX = (IComparable)dateTimeContinuousAxis.ActualVisibleRange.Minimum;
                        maxX = (IComparable)dateTimeContinuousAxis.ActualVisibleRange.Maximum;
                    }

                    CartesianAxis axisY = this.PART_RadCartesianChart.VerticalAxis;
                    IComparable minY = null;
                    IComparable maxY = null;
                    NumericalAxis numericalAxis = axisY as NumericalAxis;

                    // Y bounds are read only for a numerical axis that is attached to a chart.
                    // Otherwise both stay null.
                    if (numericalAxis != null && numericalAxis.Chart != null)
                    {

                        var visibleRange = numericalAxis.ActualVisibleRange;
                        minY = (IComparable)visibleRange.Minimum;
                        visibleRange = numericalAxis.ActualVisibleRange;
                        maxY = (IComparable)visibleRange.Maximum;
                    }

                    // initialize is true for every item on this path.
                    item.UpdateStatistics(minX, maxX, minY, maxY, initialize);
                }

                // A full garbage collection is forced inside the delegate, after all items are
                // processed.
                GC.Collect();

            }, "Prepare OPUS Time Series Chart", Logger, LogLevel.Info);
        }

        #endregion Chart methods
    }
}
