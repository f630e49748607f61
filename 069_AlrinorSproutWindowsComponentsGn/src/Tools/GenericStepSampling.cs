/*
 * Reduces a stream of time-stamped values to step-shaped chart points, writing a point only where
 * the value changes beyond the given number of decimal places. AddSample is called once per sample
 * and holds each run of near-equal values in the last-sampled fields.
 * GetSampledChartDataItemCollection must be called afterwards to write the held point and reset
 * sampling.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    internal sealed class GenericStepSampling
    {
        ChartDataItemCollection chartDataItemCollection;
        int precision;

        // sample state
        private DateTime lastSampledXValue = DateTime.MinValue;
        /// <summary>
        /// NaN means nothing has been written since construction or the last flush, so the next
        /// sample is written at once.
        /// </summary>
        private double lastSampledYValue = double.NaN;

        public GenericStepSampling(ChartDataItemCollection chartDataItemCollection, int precision = 2)
        {
            if (chartDataItemCollection is null)
            {
                throw new ArgumentNullException(nameof(chartDataItemCollection));
            }

            this.chartDataItemCollection = chartDataItemCollection;
            this.precision = precision;
        }

        public bool HasData => this.chartDataItemCollection.Items.Count > 0;

        internal void AddSample(DateTime xValue, double yValue)
        {
            if (double.IsNaN(this.lastSampledYValue))
            {
                this.Add(xValue, yValue);
                return;
            } 

            // With precision 2, samples 1.001 at t0, 1.004 at t1 and 1.5 at t2 work as follows: t0
            // is written, t1 is held, then (t1, 1.004) and (t2, 1.5) are written.
            if (MathPrecision.AlmostEqualInDecimalPlacesNaNAware(this.lastSampledYValue, yValue, this.precision))
            {
                this.lastSampledYValue = yValue;
            }
            else
            {
                this.Add(this.lastSampledXValue, this.lastSampledYValue);
                this.Add(xValue, yValue);
            }

            this.lastSampledXValue = xValue;
        }

        internal ChartDataItemCollection GetSampledChartDataItemCollection()
        {
            if (!double.IsNaN(this.lastSampledYValue)) 
            {
                this.Add(this.lastSampledXValue, this.lastSampledYValue);
            }

            // After this reset, later samples start a fresh run and are appended to the same
            // returned collection.
            this.lastSampledYValue = double.NaN;

            return this.chartDataItemCollection;
        }

        private void Add(DateTime xValue, double yValue)
        {

            this.chartDataItemCollection.Add(new ChartDataItem<DateTime, double?>
                {
                    XValue = xValue,
                    YValue = yValue,
                }, false);

            this.lastSampledXValue = xValue;
            this.lastSampledYValue = yValue;
        }
    }
}
