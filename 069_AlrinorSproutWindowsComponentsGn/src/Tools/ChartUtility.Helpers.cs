// Chart helpers the ChartUtility pieces call, written from those callers. Each member is the plainest rule its name and
// its caller give; the samplers' bool? constructors map "forced" to the part's own ShouldTrigger* rules (ChartUtility.SamplingParameters).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    /// <summary>Connection/jump limits of the satellite azimuth/elevation series (ChartUtility.AddAzimuthDataItems).</summary>
    internal static class ChartHelper
    {
        /// <summary>Largest elevation change (radians) between two samples that still counts as the same value.</summary>
        internal const double MaximumElevationJumpTime = 0.0;

        /// <summary>Longest time (hours) two samples of one series stay connected: 30 minutes, as ShouldTriggerTimeSeriesGap.</summary>
        internal const double MaximumConnectionTime = 0.5;

        /// <summary>Largest azimuth step (radians, 5 degrees) between two epochs of one satellite.</summary>
        internal const double MaximumVisibilityAzimuthJumpAngle = 5.0 * System.Math.PI / 180.0;
    }

    /// <summary>Resource keys the chart pieces look up.</summary>
    internal static class LogicalNames
    {
        internal const string IsTimeSeriesChartTemplate = "IsTimeSeriesChartTemplate";
    }

    internal abstract partial class ChartUtility
    {
        /// <summary>
        /// The ambiguity charts' series colours, taken by index 0..3 (ChartUtility.SavingAndAmbiguityCoverage/.AmbiguityAndSegments): fixed, not fixed (with phase), contradiction/total,
        /// missing phase; numeration: fixed, possible independent fixes, independent fixes, unknown. ChartUtility.cs declares both lists
        /// without filling them.
        /// </summary>
        static ChartUtility()
        {
            AmbiguityGNSSFrequency = new List<Color> { Colors.ForestGreen, Colors.Orange, Colors.Red, Colors.Gray };
            AmbiguityNumeration = new List<Color> { Colors.ForestGreen, Colors.SteelBlue, Colors.DarkOrange, Colors.Gray };
        }

        /// <summary>A value is valid when it is a finite number.</summary>
        internal static bool IsValidValue(double current, double previous)
        {
            return !double.IsNaN(current) && !double.IsInfinity(current);
        }

        /// <summary>Two epochs are continuous when no time-series gap lies between them.</summary>
        internal static bool IsContinuousEpoch(DateTime current, DateTime previous)
        {
            return !ShouldTriggerTimeSeriesGap(current, previous);
        }

        /// <summary>Two values are continuous when no time-series gap lies between them.</summary>
        internal static bool IsContinuousValue(double current, double previous)
        {
            return !ShouldTriggerTimeSeriesGap(current, previous);
        }

        /// <summary>True when the (elevation) value lies above the cut-off angle.</summary>
        internal static bool IsAboveCutOffAngle(double current, double previous, double cutOffAngle)
        {
            return current > cutOffAngle;
        }

        /// <summary>A gap is triggered when the two values differ by more than the threshold.</summary>
        internal static bool ShouldTriggerTimeSeriesGap(double current, double previous, double threshold)
        {
            return System.Math.Abs(current - previous) > threshold;
        }

        /// <summary>Scatter points repeating the previous value are skipped.</summary>
        private static bool FilterScatterPoint(double current, double previous)
        {
            return current == previous;
        }

        private static AmbiguityStatisticsKind GetAmbiguityStatisticsKind(object ambiguityStatisticsChartTemplate)
        {
            return (ambiguityStatisticsChartTemplate as AmbiguityStatisticsChartTemplate)?.AmbiguityStatisticsKind ?? AmbiguityStatisticsKind.Undefined;
        }

        private static IGNSSProcessingParameters GetProcessingParameters(object gnssKernelResult)
        {
            return (gnssKernelResult as IGNSSKernelResult)?.UsedProcessingParameters;
        }

        private static string GetFrequencyBandName(FrequencyBand frequencyBand, SatelliteSystem satelliteSystem)
        {
            return ResidualChartTemplate.GetTranslation(frequencyBand);
        }

        /// <summary>A fresh parameter set per series.</summary>
        private static object CreateParameters()
        {
            return new Dictionary<string, object>();
        }

        /// <summary>Whether a bar series draws its negative values below the axis (kept on the series).</summary>
        internal static readonly DependencyProperty ShowNegativeRegionProperty =
            DependencyProperty.RegisterAttached("ShowNegativeRegion", typeof(bool), typeof(ChartUtility), new PropertyMetadata(false));

        internal static void SetShowNegativeRegion(object series, bool value)
        {
            ((DependencyObject)series).SetValue(ShowNegativeRegionProperty, value);
        }

        /// <summary>
        /// Per satellite and frequency band one range-bar row, one range per ambiguity status period, in the satellite system's colour
        /// (same ranges as the satellite visibility rows).
        /// </summary>
        private static void AddSatelliteAmbiguityStatus(object item, IGNSSAmbiguityStatistic ambiguityStatistic)
        {
            var chartItem = (ChartItem)item;
            chartItem.ChartKind = ChartKind.RangeBar;
            if (ambiguityStatistic?.SatelliteAmbiguityStatus == null)
            {
                return;
            }

            foreach (var satellite in ambiguityStatistic.SatelliteAmbiguityStatus.OrderBy(p => p.Key, GNSSSatelliteIdComparer.Instance))
            {
                var brush = GetBrush(GetSatelliteSystemColor(satellite.Key));
                foreach (var band in satellite.Value)
                {
                    string label = satellite.Key + " " + GetFrequencyBandName(band.Key, satellite.Key.System);
                    var collection = new ChartDataItemCollection(label) { CanUpdateStatistics = false };
                    double minValue = double.NaN;
                    double maxValue = double.NaN;
                    foreach (var status in band.Value)
                    {
                        AddSatelliteVisibilityDataItem(collection, label, status.StartEpoch, status.EndEpoch, brush, ref minValue, ref maxValue);
                    }

                    collection.MinHorizontalAxis = minValue;
                    collection.MaxHorizontalAxis = maxValue;
                    chartItem.Add(collection, false);
                }
            }
        }
    }

    internal static class ChartUtilityExtensions
    {
        /// <summary>Runs the action on the value and hands the value back (for object initialisers).</summary>
        internal static T Tee<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }

        internal static void SetTooltip<Tx, Ty>(this ChartDataItem<Tx, Ty> item, object tooltip)
        {
            item.ToolTip = tooltip as string ?? tooltip?.ToString();
        }

        /// <summary>The value as the derived class T (throws when it is not one).</summary>
        internal static T EnsureDerivedClass<T>(this object value) where T : class
        {
            return (T)value;
        }

        /// <summary>Renders the element at its actual size through the encoder into the stream.</summary>
        internal static void SaveToStream(this FrameworkElement frameworkElement, Stream stream, BitmapEncoder bitmapEncoder)
        {
            using (var bitmap = new RenderVisualBitmap(frameworkElement, bitmapEncoder, (int)System.Math.Ceiling(frameworkElement.ActualWidth), (int)System.Math.Ceiling(frameworkElement.ActualHeight)))
            {
                bitmap.Save(stream);
            }
        }

        internal static void SaveFrameworkElementScreenshotToPngStream(this FrameworkElement frameworkElement, Stream stream, BitmapEncoder bitmapEncoder)
        {
            frameworkElement.SaveToStream(stream, bitmapEncoder);
        }

        /// <summary>Distance text in the unit, with three decimals.</summary>
        internal static string ToDistanceString(this double value, LinearUnit linearUnit)
        {
            return value.ToDistanceString(linearUnit, 3);
        }

        /// <summary>The satellite number, two digits at least (as GNSSSatelliteId.ToString pads it).</summary>
        internal static string NumberString(this GNSSSatelliteId satelliteId)
        {
            return satelliteId.SatelliteNumber.ToString().PadLeft(2, '0');
        }

        /// <summary>The translated name of the satellite's constellation.</summary>
        internal static string GetConstellationName(this GNSSSatelliteId satelliteId)
        {
            return EnumTranslationProvider.GetFlagsTranslation(satelliteId.System);
        }

        /// <summary>The obstruction's outline as a chart series (ChartUtility.CreateObstructionChartDataItemCollection).</summary>
        internal static ChartDataItemCollection ToChartItemCollection(this IGNSSObstruction gnssObstruction, Color color, bool forceClose)
        {
            return ChartUtility.CreateObstructionChartDataItemCollection(gnssObstruction, color, forceClose);
        }
    }

    public sealed partial class ChartDataItemRange<Tx, Ty>
    {
        /// <summary>Availability/ambiguity status of the range (FIXED/FLOAT/NoChange...).</summary>
        public TrackingStatus AvailabilityStatus { get; set; }

        internal void SetStatus(TrackingStatus status)
        {
            this.AvailabilityStatus = status;
        }

        /// <summary>The range's value text (shown as its tool tip).</summary>
        internal void SetPropertyValue(object value)
        {
            this.ToolTip = value as string ?? value?.ToString();
        }

        internal void SetLegendItemBrush(Color color)
        {
            this.Color = color;
        }
    }

    public sealed partial class SatelliteTracking
    {
        // Series names of the tracked-satellite count per system (ChartUtility.TimeSeriesAndTracking).
        internal string GPS => EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.GPS);
        internal string Glonass => EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.Glonass);
        internal string Galileo => EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.Galileo);
        internal string BeiDou => EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.Beidou);
        internal string Qzss => EnumTranslationProvider.GetFlagsTranslation(SatelliteSystem.QZSS);
    }

    internal sealed partial class AverageNullableSampling
    {
        /// <summary>"Forced" settings (ChartUtility.SamplingParameters): true uses the part's value-skip / 30-minute gap rules.</summary>
        public AverageNullableSampling(ChartDataItemCollection chartDataItemCollection, int numberSamples, bool? forceSkipValue, bool? forceAddEmptyValueByTimeSpan)
            : this(chartDataItemCollection,
                   numberSamples,
                   forceSkipValue == true ? ChartUtility.ShouldTriggerValueSkip : (Func<double, double, bool>)null,
                   forceAddEmptyValueByTimeSpan == true ? ChartUtility.ShouldTriggerTimeSeriesGap : (Func<DateTime, DateTime, bool>)null)
        {
        }

        /// <summary>A named, coloured series sampled with a step of 1 (as GetAverageNullableSampling).</summary>
        internal static AverageNullableSampling CreateDataItemCollection(string name, Color color)
        {
            return ChartUtility.AddGenericSamplingItem(name, color, out _);
        }

        internal Func<double, double, bool> ForceSkipValue
        {
            get => this.forceSkipValue;
            set => this.forceSkipValue = value;
        }

        internal Func<DateTime, DateTime, bool> ForceAddEmptyValueByTimeSpanFunc
        {
            get => this.forceAddEmptyValueByTimeSpan;
            set => this.forceAddEmptyValueByTimeSpan = value;
        }
    }

    internal sealed partial class GenericNullablePairSampling
    {
        /// <summary>"Forced" settings (ChartUtility.SamplingParameters), applied to both values: true uses the part's value-skip / 30-minute gap rules.</summary>
        public GenericNullablePairSampling(int numberSamples, ChartDataItemCollection chartDataItemCollection, bool? forceSkipXValue, Func<double, double, bool> forceAddEmptyXValue, bool? forceAddEmptyXValueByTimeSpan, bool? forceSkipYValue, Func<double, double, bool> forceAddEmptyYValue, bool? forceAddEmptyYValueByTimeSpan)
            : this(numberSamples,
                   chartDataItemCollection,
                   forceSkipXValue == true ? ChartUtility.ShouldTriggerValueSkip : (Func<double, double, bool>)null,
                   forceAddEmptyXValue,
                   forceAddEmptyXValueByTimeSpan == true ? ChartUtility.ShouldTriggerTimeSeriesGap : (Func<DateTime, DateTime, bool>)null,
                   forceSkipYValue == true ? ChartUtility.ShouldTriggerValueSkip : (Func<double, double, bool>)null,
                   forceAddEmptyYValue,
                   forceAddEmptyYValueByTimeSpan == true ? ChartUtility.ShouldTriggerTimeSeriesGap : (Func<DateTime, DateTime, bool>)null)
        {
        }
    }
}
