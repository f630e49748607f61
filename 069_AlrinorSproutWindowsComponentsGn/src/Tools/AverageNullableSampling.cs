/*
 * Turns a stream of time-stamped samples into chart points by averaging groups of up to the given
 * number of consecutive values into one item. AddSample buffers raw and display values in parallel
 * lists and keeps the latest sample's item as the pending point. Flush averages the buffers into
 * that item, appends it to the shared collection and clears the buffers. Call
 * GetSampledChartDataItemCollection last so the final partial group is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
  internal sealed partial class AverageNullableSampling
  {
    #region Fields

    /// <summary>
    /// Raw and display values of the current group, filled together and cleared together by Flush.
    /// </summary>
    private readonly List<double?> availableRawValues;
    private readonly List<double?> availableValues;
    private readonly ChartDataItemCollection chartDataItemCollection;
    private Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan;
    private Func<double, double, bool> forceSkipValue;
    private readonly int samplingThreshold;
    private ChartDataItem<DateTime, double?> availableChartDataItem;
    /// <summary>
    /// Samples buffered through the averaging path since the last Flush, compared with
    /// samplingThreshold.
    /// </summary>
    private int container;

    #endregion
    #region Constructors

    public AverageNullableSampling(ChartDataItemCollection chartDataItemCollection, int numberSamples,
                                   Func<double, double, bool> forceSkipValue = null,
                                   Func<DateTime, DateTime, bool> forceAddEmptyValueByTimeSpan = null)
    {
      this.availableRawValues = new List<double?>();
      this.availableValues = new List<double?>();
      if (chartDataItemCollection == null)
      {
        throw new ArgumentNullException("chartDataItemCollection");
      }
      if (numberSamples <= 0)
      {
        throw new ArgumentException("Number of Samples is not valid", "numberSamples");
      }

      this.chartDataItemCollection = chartDataItemCollection;
      this.samplingThreshold = numberSamples;
      this.forceSkipValue = forceSkipValue;
      this.forceAddEmptyValueByTimeSpan = forceAddEmptyValueByTimeSpan;
    }

    #endregion
    #region Public Methods and Operators

    internal void AddSample(DateTime xValue, double? yValue, double yRawValue,
                            Func<IChartDataItem> getChartDataItem)
    {
      if (getChartDataItem == null)
      {
        return;
      }

      // The caller's test gets the new raw value and the pending item's raw value; if it returns
      // true, the sample is dropped without being buffered or counted.
      if (this.forceSkipValue != null && this.availableChartDataItem != null && this.availableChartDataItem.YRawValue.HasValue)
      {
        if (this.forceSkipValue(yRawValue, this.availableChartDataItem.YRawValue.Value))
        {
          return;
        }
      }

      // The first sample, or the first after a break, is emitted alone at once, because Average
      // returns a single buffered value unchanged.
      if (this.chartDataItemCollection.Items.Count == 0 || this.availableChartDataItem == null)
      {
        this.availableChartDataItem = getChartDataItem() as ChartDataItem<DateTime, double?>;
        if (this.availableChartDataItem != null)
        {
          this.availableChartDataItem.XValue = xValue;
          this.availableChartDataItem.YValue = yValue;
          this.availableChartDataItem.YRawValue = yRawValue;
          this.availableChartDataItem.Color = this.chartDataItemCollection.Color;
        }

        this.availableRawValues.Add(yRawValue);
        this.availableValues.Add(yValue);

        this.Flush();
      }
      else if (yValue == null || 
        (this.forceAddEmptyValueByTimeSpan != null
        && this.availableChartDataItem?.XValue != default(DateTime)
        && this.forceAddEmptyValueByTimeSpan(xValue, this.availableChartDataItem.XValue)))
      {
        // A null value, or a gap reported by the caller's time test, writes out the buffered group
        // and then a null point that marks the break. Clearing the pending item makes the next
        // sample start over in the first branch.
        this.Flush();

        this.chartDataItemCollection.Add(new ChartDataItem<DateTime, double?>
        {
          XValue = xValue,
          YValue = null,
          YRawValue = yRawValue,
          Color = this.chartDataItemCollection.Color
        }, false);
        this.availableChartDataItem = null; 
      }
      else
      {
        // With a threshold of 3, after the first point the values 2, 3 and 4 are buffered. The
        // next sample finds container at 3, so Flush emits 3 at the time of the sample with 4.
        if (this.container == this.samplingThreshold)
        {
          this.Flush();
        }

        this.availableRawValues.Add(yRawValue);
        this.availableValues.Add(yValue);
        // The pending item is replaced by every sample, so a flushed point carries the X value of
        // the group's last sample.
        this.availableChartDataItem = getChartDataItem() as ChartDataItem<DateTime, double?>;
        if (this.availableChartDataItem != null)
        {
          this.availableChartDataItem.XValue = xValue;
          this.availableChartDataItem.YValue = yValue;
          this.availableChartDataItem.YRawValue = yRawValue;
          this.availableChartDataItem.Color = this.chartDataItemCollection.Color;
        }

        this.container++;
      }
    }

    internal void AddSample(DateTime xValue, double? yValue, double yRawValue)
    {
      this.AddSample(xValue, yValue, yRawValue, () => new ChartDataItem<DateTime, double?>());
    }

    internal ChartDataItemCollection GetSampledChartDataItemCollection()
    {
      // Flush returns early when the buffers are empty, so a second call does not add the last
      // point again.
      if (this.availableChartDataItem != null)
      {
        this.Flush();
      }

      return this.chartDataItemCollection;
    }

    #endregion
    #region Methods

    /// <summary>
    /// Returns null for an empty list or when any element is null. A single element is returned as
    /// is, even if it is null; otherwise the mean is returned.
    /// </summary>
    private static double? Average(IList<double?> items)
    {
      if (items.Count == 0)
      {
        return default(double?);
      }

      if (items.Count == 1)
      {
        return items[0];
      }

      double sum = 0;
      int cnt = 0;

      foreach (var item in items)
      {
        if (item == null)
        {
          return default(double?);
        }

        sum = sum + item.Value;
        cnt ++;
      }

      return (sum / cnt);
    }

    private void Flush()
    {
      if (this.availableChartDataItem == null || this.availableValues.Count == 0)
      {
        return;
      }

      this.availableChartDataItem.YRawValue = AverageNullableSampling.Average(this.availableRawValues);
      this.availableChartDataItem.YValue = AverageNullableSampling.Average(this.availableValues);

      this.chartDataItemCollection.Add(this.availableChartDataItem, false);
      this.container = 0;

      this.availableValues.Clear();
      this.availableRawValues.Clear();
    }

    #endregion
  }
}
