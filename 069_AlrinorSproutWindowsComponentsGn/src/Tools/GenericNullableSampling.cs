/*
 * Thins a time series into a chart collection by holding one pending point and writing it out once
 * the accepted-sample count reaches samplingThreshold. Null-Y points break the line where the
 * caller's predicates report a gap. Call AddSample in time order, then
 * GetSampledChartDataItemCollection to write the final pending point.
 */
using System;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal sealed class GenericNullableSampling
    {
        /// <summary>
        /// Stored as object and cast on each use; the constructor accepts only a
        /// ChartDataItemCollection.
        /// </summary>
        private readonly object chartDataItemCollection;
        private readonly Func<double, double, bool> forceAddEmptyValue;
        private readonly Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan;
        private readonly Func<double, double, bool> forceSkipValue;
        private readonly int samplingThreshold;
        /// <summary>
        /// Latest accepted sample. It becomes null after a gap marker, so the next sample starts a
        /// new segment.
        /// </summary>
        private ChartDataItem<DateTime, double?> availableChartDataItem;
        private bool availableChartDataItemWritten;
        private int container;

        public GenericNullableSampling(int numberSamples, ChartDataItemCollection chartDataItemCollection, Func<double, double, bool> forceSkipValue = null, Func<double, double, bool> forceAddEmptyValue = null, Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
        {
            if (chartDataItemCollection == null)
                throw new ArgumentNullException("chartDataItemCollection");

            if (numberSamples <= 0)
                throw new ArgumentException(nameof(numberSamples), "Provided sampling threshold cannot be 0 or negative.");

            this.chartDataItemCollection = chartDataItemCollection;
            samplingThreshold = numberSamples;
            this.forceSkipValue = forceSkipValue;
            this.forceAddEmptyValue = forceAddEmptyValue;
            this.forceAddEmptyValueByTimeSpan = forceAddEmptyValueByTimeSpan;
        }

        internal void AddSample(DateTime xValue, double? yValue, double yRawValue)
        {
            // The skip predicate gets (new raw value, pending raw value). When it returns true the
            // sample is dropped and the counter is left unchanged.
            if (this.forceSkipValue != null && this.availableChartDataItem?.YRawValue != null)
                if (this.forceSkipValue.Invoke(yRawValue, this.availableChartDataItem.YRawValue.Value))
                    return;

            // The first sample, and the first after a gap, is written at once, so every segment
            // starts with a real point.
            if (((ChartDataItemCollection) this.chartDataItemCollection).Items.Count == 0 || this.availableChartDataItem == null)
            {
                this.availableChartDataItem = new ChartDataItem<DateTime, double?> { XValue = xValue, YValue = yValue, YRawValue = yRawValue };
                this.availableChartDataItemWritten = false;
                this.Flush();
                return;
            }

            bool forceAdd = false;

            if (this.forceAddEmptyValue != null && this.availableChartDataItem?.YRawValue != null)
                forceAdd = this.forceAddEmptyValue.Invoke(yRawValue, this.availableChartDataItem.YRawValue.Value);

            // A pending point with a default DateTime turns off the time-span check.
            if (!forceAdd && this.forceAddEmptyValueByTimeSpan != null && this.availableChartDataItem?.XValue != default(DateTime) && this.forceAddEmptyValueByTimeSpan.Invoke(xValue, this.availableChartDataItem.XValue))
                forceAdd = true;

            // The incoming Y is discarded, and a null-Y point at its X follows the pending point
            // so the chart line breaks there.
            if (forceAdd)
            {
                this.Flush();

                ((ChartDataItemCollection) this.chartDataItemCollection).Add(new ChartDataItem<DateTime, double?> { XValue = xValue, YValue = (double?)null }, false);
                this.availableChartDataItem = null;
                return;
            }

            // With a threshold of 3: s1 is written on arrival and s2 to s4 raise the count to 3.
            // s5 then flushes s4 and is not kept, so the points written are s1, s4 and s8.
            if (this.container == this.samplingThreshold)
            {
                this.Flush();
                return;
            }

            this.availableChartDataItem = new ChartDataItem<DateTime, double?> { XValue = xValue, YValue = yValue, YRawValue = yRawValue };
            this.availableChartDataItemWritten = false;
            ++this.container;
        }

        internal ChartDataItemCollection GetSampledChartDataItemCollection()
        {
            // Without this flush the last accepted sample would be missing from the result.
            this.Flush();

            return (ChartDataItemCollection) this.chartDataItemCollection;
        }

        private void Flush()
        {
            if (this.availableChartDataItem == null || this.availableChartDataItemWritten)
                return;

            ((ChartDataItemCollection) this.chartDataItemCollection).Add(this.availableChartDataItem, false);
            this.availableChartDataItemWritten = true;

            // Resets the window count. The pending point is left in place, marked as written.
            this.container = 0;
        }
    }
}
