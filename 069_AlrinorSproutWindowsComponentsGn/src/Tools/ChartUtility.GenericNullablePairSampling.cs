/*
 * Thins a stream of nullable X/Y samples into a chart data collection and builds chart metadata
 * for ambiguity statistics. GenericNullablePairSampling holds one pending item. AddSample replaces
 * that item with each new sample, and Flush appends it whenever the count of samples since the
 * last write reaches the threshold. GetSampledChartDataItemCollection must be called last so the
 * final pending item is appended. Optional predicates, given the incoming and pending raw values
 * or timestamps, either drop a sample or insert an item with null X and Y as a break.
 * AmbiguityStatisticsChartTemplate maps an AmbiguityStatisticsKind to a title, axis labels and a
 * measure base, and lists the kinds, bands and satellite systems it offers.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    internal abstract partial class ChartUtility
    {
    }

    internal sealed partial class GenericNullablePairSampling
    {
        #region Private Fields

        /// <summary>
        /// Target collection passed to the constructor; every use casts it back to
        /// ChartDataItemCollection.
        /// </summary>
        private readonly object chartDataItemCollection;
        /// <summary>
        /// Break predicates receive the incoming value first and the pending value second;
        /// returning true inserts a null item before the next run.
        /// </summary>
        private readonly Func<double, double, bool> forceAddEmptyXValue;
        private readonly Func<System.DateTime, System.DateTime, bool> forceAddEmptyXValueByTimeSpan;
        private readonly Func<double, double, bool> forceAddEmptyYValue;
        private readonly Func<System.DateTime, System.DateTime, bool> forceAddEmptyYValueByTimeSpan;
        /// <summary>
        /// Skip predicates take the same arguments; returning true drops the incoming sample and
        /// leaves the pending item and counter untouched.
        /// </summary>
        private readonly Func<double, double, bool> forceSkipXValue;
        private readonly Func<double, double, bool> forceSkipYValue;
        /// <summary>
        /// Number of samples held between writes; the constructor guarantees it is at least 1.
        /// </summary>
        private readonly int samplingThreshold;
        /// <summary>
        /// Latest sample, written or not. Null means no run is open, so the next sample starts one.
        /// </summary>
        private ChartDataItem<double?, double?> availableChartDataItem;
        /// <summary>
        /// True only while the pending item has already been appended, which keeps Flush from
        /// adding it twice.
        /// </summary>
        private bool availableChartDataItemWritten;
        /// <summary>
        /// Timestamp of the pending sample. MinValue marks "none", and the time-span predicates are
        /// not consulted in that state.
        /// </summary>
        private System.DateTime availableDateTime;
        /// <summary>
        /// Samples taken into the pending slot since the last write; Flush resets it to 0.
        /// </summary>
        private int container;
        #endregion

        #region Constructors

        /// <summary>
        /// Throws for a null collection or a non-positive sample count. Any predicate left null is
        /// simply not evaluated.
        /// </summary>
        public GenericNullablePairSampling(int numberSamples, ChartDataItemCollection chartDataItemCollection, Func<double, double, bool> forceSkipXValue = null, Func<double, double, bool> forceAddEmptyXValue = null, Func<System.DateTime, System.DateTime, bool> forceAddEmptyXValueByTimeSpan = null, Func<double, double, bool> forceSkipYValue = null, Func<double, double, bool> forceAddEmptyYValue = null, Func<System.DateTime, System.DateTime, bool> forceAddEmptyYValueByTimeSpan = null)
        {
            availableDateTime = System.DateTime.MinValue;

            if (chartDataItemCollection == null)
            {
                throw new System.ArgumentNullException("chartDataItemCollection");
            }

            if (numberSamples <= 0)
            {
                throw new System.ArgumentException("Number of samples must be a positive", "numberSamples");
            }

            this.chartDataItemCollection = chartDataItemCollection;
            samplingThreshold = numberSamples;

            this.forceSkipXValue = forceSkipXValue;
            this.forceAddEmptyXValue = forceAddEmptyXValue;
            this.forceAddEmptyXValueByTimeSpan = forceAddEmptyXValueByTimeSpan;
            this.forceSkipYValue = forceSkipYValue;
            this.forceAddEmptyYValue = forceAddEmptyYValue;
            this.forceAddEmptyYValueByTimeSpan = forceAddEmptyYValueByTimeSpan;
        }

        #endregion

        #region Internals

        /// <summary>
        /// Feeds one sample: drop it, start a run, insert a break, or hold it as pending.
        /// getChartDataItem creates the item object that receives the values.
        /// </summary>
        internal void AddSample(double? xValue, double xRawValue, double? yValue, double yRawValue, System.DateTime dateTime, Func<IChartDataItem> getChartDataItem)
        {
            // With no factory the sample is ignored and no state changes.
            if (getChartDataItem == null)
            {
                return;
            }

            // Skip tests run only when a pending item with a raw value exists, so the first sample
            // of a run is never skipped.
            if (forceSkipYValue != null && availableChartDataItem is {YRawValue: {} } && forceSkipYValue(yRawValue, availableChartDataItem.YRawValue.Value))
            {
                return;
            }

            if (forceSkipXValue != null && availableChartDataItem is {XRawValue: {} } && forceSkipXValue(xRawValue, availableChartDataItem.XRawValue.Value))
            {
                return;
            }

            // A run starts on an empty collection or after a break. Its first sample is written at
            // once, and Flush sets the counter to 0 rather than incrementing it.
            if (((ChartDataItemCollection)chartDataItemCollection).Items.Count == 0 || availableChartDataItem == null)
            {
                // The as cast turns a factory result of another type into null; then nothing is
                // written and the next sample takes this branch again.
                availableChartDataItem = getChartDataItem() as ChartDataItem<double?, double?>;
                availableChartDataItemWritten = false;

                if (availableChartDataItem != null)
                {
                    availableChartDataItem.XValue = xValue;
                    availableChartDataItem.XRawValue = xRawValue;
                    availableChartDataItem.YValue = yValue;
                    availableChartDataItem.YRawValue = yRawValue;
                    availableChartDataItem.Color = ((ChartDataItemCollection)chartDataItemCollection).Color;
                }
                availableDateTime = dateTime;
                Flush();

                return;
            }

            // && binds before ||, so either the raw-value test or the time-span test alone opens a
            // break. The time test needs a previous timestamp.
            if (forceAddEmptyYValue != null && availableChartDataItem is {YRawValue: {} } && forceAddEmptyYValue(yRawValue, availableChartDataItem.YRawValue.Value) || (forceAddEmptyYValueByTimeSpan != null && availableDateTime != System.DateTime.MinValue && forceAddEmptyYValueByTimeSpan(dateTime, availableDateTime)))
            {
                // Flushing first puts the last held point before the null item. Clearing the
                // pending item and time makes the next sample start a new run; the incoming sample
                // itself is not stored.
                Flush();
                ((ChartDataItemCollection)chartDataItemCollection).Add(new ChartDataItem<double?, double?>{XValue = null, YValue = null}, false);
                availableChartDataItem = null;
                availableDateTime = System.DateTime.MinValue;
                return;
            }

            // Y is tested before X, so when both would fire only one null item is added.
            if (forceAddEmptyXValue != null && availableChartDataItem is {XRawValue: {} } && forceAddEmptyXValue(xRawValue, availableChartDataItem.XRawValue.Value) || (forceAddEmptyXValueByTimeSpan != null && availableDateTime != System.DateTime.MinValue && forceAddEmptyXValueByTimeSpan(dateTime, availableDateTime)))
            {
                Flush();
                ((ChartDataItemCollection)chartDataItemCollection).Add(new ChartDataItem<double?, double?>{XValue = null, YValue = null}, false);
                availableChartDataItem = null;
                availableDateTime = System.DateTime.MinValue;
                return;
            }

            // With a threshold of 3: s1 is written at once, and s2 through s4 raise the counter to
            // 3. s5 then flushes s4, s8 flushes s7, and so on.
            if (container == samplingThreshold)
            {
                Flush();
            }

            // Replaces the pending item without writing it, so samples between writes are dropped.
            availableChartDataItem = getChartDataItem() as ChartDataItem<double?, double?>;
            availableChartDataItemWritten = false;

            if (availableChartDataItem != null)
            {
                availableChartDataItem.XValue = xValue;
                availableChartDataItem.XRawValue = xRawValue;
                availableChartDataItem.YValue = yValue;
                availableChartDataItem.YRawValue = yRawValue;
                availableChartDataItem.Color = ((ChartDataItemCollection)chartDataItemCollection).Color;
            }
            availableDateTime = dateTime;
            // Counts the sample just taken, including one whose factory result was not a
            // ChartDataItem<double?, double?>.
            container++;
        }

        /// <summary>
        /// Uses a fresh ChartDataItem&lt;double?, double?&gt; for each sample.
        /// </summary>
        internal void AddSample(double? xValue, double xRawValue, double? yValue, double yRawValue, System.DateTime dateTime)
        {
            AddSample(xValue, xRawValue, yValue, yRawValue, dateTime, () => new ChartDataItem<double?, double?>());
        }

        /// <summary>
        /// Writes the last pending sample so the tail of the stream is not lost. A sample already
        /// written is not appended again.
        /// </summary>
        internal ChartDataItemCollection GetSampledChartDataItemCollection()
        {
            // The loop body runs once. The returned object is the instance given to the
            // constructor, so later AddSample calls keep appending to it.
            while (true)
            {
                if (availableChartDataItem != null)
                {
                    Flush();
                }

                break;
            }

            return (ChartDataItemCollection)chartDataItemCollection;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Appends the pending item once and keeps it, marked as written. Callers that start a gap
        /// clear it themselves, and otherwise the next sample replaces it.
        /// </summary>
        private void Flush()
        {
            // The loop body runs once.
            while (true)
            {
                if (availableChartDataItem != null && !availableChartDataItemWritten)
                {
                    ((ChartDataItemCollection)chartDataItemCollection).Add(availableChartDataItem, false);
                    availableChartDataItemWritten = true;

                    // Restarting the count means the next threshold write comes a full threshold
                    // of samples after this one.
                    container = 0;
                }

                break;
            }
        }


        #endregion

    }

    /// <summary>
    /// Chart template whose content is chosen by an AmbiguityStatisticsKind.
    /// </summary>
    public sealed class AmbiguityStatisticsChartTemplate : ChartTemplate
    {
        #region Private Fields

        private AmbiguityStatisticsKind ambiguityStatisticsKind;

        #endregion

        #region Public Properties

        public AmbiguityStatisticsKind AmbiguityStatisticsKind
        {
            get
            {
                return ambiguityStatisticsKind;
            }
            set
            {

                // The field is stored only on change, and the setter does nothing else.
                if (ambiguityStatisticsKind!=value)
                {
                    ambiguityStatisticsKind = value;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills a ChartItem from the template; a null template throws on the first property
        /// access. Unit abbreviations are passed through unchanged and may stay null.
        /// </summary>
        public static ChartItem CreateChartItem(AmbiguityStatisticsChartTemplate ambiguityStatisticsChartTemplate, string horizontalUnitAbbreviation = null, string verticalUnitAbbreviation = null)
        {
            var chartItem = new ChartItem {Description = EnumTranslationProvider.GetTranslation(ambiguityStatisticsChartTemplate.AmbiguityStatisticsKind)};

            // The title joins the ambiguity resource and the translated kind with an underscore.
            chartItem.Title = Resources.Chart_Ambiguity + "_" + EnumTranslationProvider.GetTranslation(ambiguityStatisticsChartTemplate.AmbiguityStatisticsKind);

            // For AmbiguityFrequencyCoverage the X label is the GNSS-frequency resource, the Y
            // label is the percentage resource, and the measure base is a Percentage.
            chartItem.XLabel = GetHorizontalAxisLabel(ambiguityStatisticsChartTemplate.AmbiguityStatisticsKind);

            chartItem.YLabel = GetVerticalAxisLabel(ambiguityStatisticsChartTemplate.AmbiguityStatisticsKind);

            chartItem.XUnit = horizontalUnitAbbreviation;
            chartItem.YUnit = verticalUnitAbbreviation;
            chartItem.YMeasureBase = GetVerticalAxisMeasureBase(ambiguityStatisticsChartTemplate.AmbiguityStatisticsKind);
            // Axis kinds come from the template's Kind, not from its AmbiguityStatisticsKind.
            chartItem.HorizontalAxis = GetHorizontalAxisKind(ambiguityStatisticsChartTemplate.Kind);

            chartItem.VerticalAxis = GetVerticalAxisKind(ambiguityStatisticsChartTemplate.Kind);
            chartItem.ChartTemplate = ambiguityStatisticsChartTemplate;

            return chartItem;
        }

        /// <summary>
        /// Returns a new list of three kinds on each call, so callers may modify it.
        /// </summary>
        public static IEnumerable<AmbiguityStatisticsKind> GetValidAmbiguityStatisticsKind()
        {
            return new List<AmbiguityStatisticsKind>
            {
                AmbiguityStatisticsKind.AmbiguityFrequencyGroupCoverage,
                AmbiguityStatisticsKind.AmbiguityFrequencyCoverage,
                AmbiguityStatisticsKind.AmbiguityNumeration
            };
        }

        /// <summary>
        /// These six bands are exactly the union of the per-system lists below.
        /// </summary>
        internal static IList<FrequencyBand> GetValidFrequencyBands()
        {
            return new List<FrequencyBand>
            {
                FrequencyBand.L1,
                FrequencyBand.L2,
                FrequencyBand.L5,
                FrequencyBand.F9,
                FrequencyBand.E5b,
                FrequencyBand.E5ab
            };
        }

        /// <summary>
        /// Returns a new list per call. Any system without a case, for example a value outside the
        /// six listed, yields null, which callers must handle.
        /// </summary>
        internal static IList<FrequencyBand> GetValidFrequencyBands(SatelliteSystem satelliteSystem)
        {
            switch (satelliteSystem)
            {
                case SatelliteSystem.GPS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L5
                    };

                case SatelliteSystem.Glonass:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2
                    };

                case SatelliteSystem.Galileo:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L5,
                        FrequencyBand.E5b,
                        FrequencyBand.E5ab,
                        FrequencyBand.F9
                    };

                case SatelliteSystem.Beidou:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L5,
                        FrequencyBand.E5ab
                    };

                case SatelliteSystem.QZSS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L2,
                        FrequencyBand.L5
                    };

                case SatelliteSystem.SBAS:
                    return new List<FrequencyBand>
                    {
                        FrequencyBand.L1,
                        FrequencyBand.L5
                    };

                default:
                    return null;
            }
        }

        /// <summary>
        /// Five systems; SBAS is absent here although GetValidFrequencyBands has a case for it.
        /// </summary>
        internal static IList<SatelliteSystem> GetValidSatelliteSystems()
        {
            return new List<SatelliteSystem>
            {
                SatelliteSystem.GPS,
                SatelliteSystem.Glonass,
                SatelliteSystem.Beidou,
                SatelliteSystem.Galileo,
                SatelliteSystem.QZSS
            };
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Unlisted kinds get an empty label rather than an exception.
        /// </summary>
        private static string GetHorizontalAxisLabel(AmbiguityStatisticsKind ambiguityStatisticsKind)
        {
            switch (ambiguityStatisticsKind)
            {
                case AmbiguityStatisticsKind.AmbiguityNumeration:
                    return Resources.Chart_SatelliteSystem;
                case AmbiguityStatisticsKind.AmbiguityFrequencyGroupCoverage:
                    return Resources.Chart_FrequencyGroup;
                case AmbiguityStatisticsKind.AmbiguityFrequencyCoverage:
                    return Resources.Chart_GNSSFrequency;
                default:
                    return string.Empty;
            }

        }

        private static string GetVerticalAxisLabel(AmbiguityStatisticsKind ambiguityStatisticsKind)
        {
            // The loop runs once; both coverage kinds share the percentage label.
            while (true)
            {
                if (ambiguityStatisticsKind == AmbiguityStatisticsKind.AmbiguityNumeration)
                {
                    return Resources.Chart_Count;
                }

                if (ambiguityStatisticsKind is AmbiguityStatisticsKind.AmbiguityFrequencyGroupCoverage or AmbiguityStatisticsKind.AmbiguityFrequencyCoverage)
                {
                    return Resources.Chart_Percentage;
                }

                break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the coverage kinds get a measure base, so AmbiguityNumeration leaves YMeasureBase
        /// null.
        /// </summary>
        private static Alrinor.Sprout.Model.Measures.MeasureBase GetVerticalAxisMeasureBase(AmbiguityStatisticsKind ambiguityStatisticsKind)
        {
            if (ambiguityStatisticsKind is AmbiguityStatisticsKind.AmbiguityFrequencyGroupCoverage or AmbiguityStatisticsKind.AmbiguityFrequencyCoverage)
            {
                return new Alrinor.Sprout.Model.Measures.Percentage();
            }

            return null;
        }

        #endregion
    }
}
