/*
 * Reads the visible ranges of the chart's horizontal and vertical axes on the chart's dispatcher
 * thread and hands them to the chart item so it can update its statistics. Any bound stays null
 * when its axis is not of a handled type.
 */
using System;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    public partial class GNSSChart
    {
        #region Methods

        /// <summary>
        /// Being async void, callers cannot await this method or catch its exceptions; control
        /// returns to them at the first await.
        /// </summary>
        private async void ResetAxisRangeButtonAsync(ChartItem item, bool initialize)
        {
            // The axes are read inside the dispatcher callback, and awaiting the operation resumes
            // this method after the callback has run.
            await this.PART_RadCartesianChart.Dispatcher.BeginInvoke(new Action(() =>
            {
                CartesianAxis axis = this.PART_RadCartesianChart.HorizontalAxis;

                CartesianAxis verticalAxis = this.PART_RadCartesianChart.VerticalAxis;
                IComparable axisRangeMinimum = null;
                IComparable axisRangeMaximum = null;
                LinearAxis linearAxis = axis as Telerik.Windows.Controls.ChartView.LinearAxis;
                if (linearAxis != null)
                {
                    axisRangeMinimum = linearAxis.ActualVisibleRange.Minimum;
                    axisRangeMaximum = linearAxis.ActualVisibleRange.Maximum;
                }

                // Only one of the two casts can succeed, so at most one branch sets the horizontal
                // bounds.
                DateTimeContinuousAxis dateTimeAxis = axis as DateTimeContinuousAxis;


                if (dateTimeAxis != null)
                {
                    axisRangeMinimum = dateTimeAxis.ActualVisibleRange.Minimum;
                    axisRangeMaximum = dateTimeAxis.ActualVisibleRange.Maximum;
                }

                IComparable verticalAxisRangeMinimum = null;
                IComparable verticalAxisRangeMaximum = null;
                NumericalAxis numericalAxis = verticalAxis as NumericalAxis;
                // A numerical vertical axis that is not attached to a chart is skipped, and its
                // bounds stay null.
                if (numericalAxis != null && numericalAxis.Chart != null)
                {
                    verticalAxisRangeMinimum = numericalAxis.ActualVisibleRange.Minimum;
                    verticalAxisRangeMaximum = numericalAxis.ActualVisibleRange.Maximum;
                }

                // The initialize flag is passed through unchanged along with the four bounds, any
                // of which may be null.
                item.UpdateStatistics(axisRangeMinimum, axisRangeMaximum, verticalAxisRangeMinimum, verticalAxisRangeMaximum, initialize);
            }));
        }

        #endregion
    }
}
