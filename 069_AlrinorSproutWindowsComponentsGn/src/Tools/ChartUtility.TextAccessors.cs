/*
 * Static accessors let chart-building code work with untyped object references, returning
 * localized chart captions as objects, casting arguments to the concrete chart, series and
 * tracking types before setting their properties, and wrapping a few math and time helpers. Every
 * setter casts explicitly, so an argument of any other type throws InvalidCastException, while a
 * null target surfaces as NullReferenceException on the property write. Nothing here keeps state
 * apart from what the passed objects hold.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Telerik.Windows.Controls.ChartView;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    /// <summary>
    /// The chart utility.
    /// </summary>
    internal abstract partial class ChartUtility
    {
        #region styling

        /// <summary>
        /// Only RadarLineSeries is accepted, so a line series of another chart type fails at the
        /// cast instead of being ignored.
        /// </summary>
        internal static void SetStrokeThickness(object series, double thickness)
        {
                                ((RadarLineSeries)series).StrokeThickness = thickness;
        }
        internal static object GetFixedText()
        {
                                // Returned as object, so callers can pass the caption on without a
                                // string-typed variable.
                                return Resources.Chart_Fixed;
        }
        internal static object GetPercentageOfFixedAmbiguitiesText()
        {
                                return Resources.Chart_PercentageOfFixedAmbiguities;
        }
        /// <summary>
        /// A null description passes through the string cast; a non-string value throws.
        /// </summary>
        internal static void SetDescription(object collection, object description)
        {
                                ((ChartDataItemCollection)collection).Description = (string)description;
        }
        internal static object GetNotFixedText()
        {
                                return Resources.Chart_NotFixed;
        }
        internal static object GetPercentageOfNotFixedAmbiguitiesText()
        {
                                return Resources.Chart_PercentageOfNotFixedAmbiguities;
        }
        internal static object GetPercentageOfNotFixedAmbiguitiesWithContradictionText()
        {
                                return Resources.Chart_PercentageOfNotFixedAmbiguitiesWithContradiction;
        }
        internal static object GetNotFixedMissingPhaseText()
        {
                                return Resources.Chart_NotFixedMissingPhase;
        }
        /// <summary>
        /// Invariant formatting keeps numbers culture-independent, for example 1.5 is never written
        /// as 1,5.
        /// </summary>
        internal static object GetInvariantCulture()
        {
                                return CultureInfo.InvariantCulture;
        }
        /// <summary>
        /// Only fits items typed with string categories and double values; nullable-double items
        /// need SetNullableItemLabel instead.
        /// </summary>
        internal static void SetStringItemLabel(object item, object label)
        {
                                ((ChartDataItem<string, double>)item).Label = (string)label;
        }
        internal static object GetNotFixedContradictionText()
        {
                                return Resources.Chart_NotFixedContradiction;
        }
        internal static object GetPercentageOfNotFixedAmbiguitiesBecauseOfMissingPhaseText()
        {
                                return Resources.Chart_PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase;
        }
        internal static object GetNumberOfFixedAmbiguitiesText()
        {
                                return Resources.Chart_NumberOfFixedAmbiguities;
        }
        internal static object GetPossibleNumberOfIndependentFixedAmbiguitiesText()
        {
                                return Resources.Chart_PossibleNumberOfIndependentFixedAmbiguities;
        }
        internal static object GetIndependentFixedText()
        {
                                return Resources.Chart_IndependentFixed;
        }
        internal static object GetNumberOfIndependentFixedAmbiguitiesText()
        {
                                return Resources.Chart_NumberOfIndependentFixedAmbiguities;
        }
        internal static object GetNumberOfTotalAmbiguitiesText()
        {
                                return Resources.Chart_NumberOfTotalAmbiguities;
        }
        internal static bool IsNaN(double value)
        {
                                // Needed because NaN compares unequal to everything including
                                // itself, so value == double.NaN is always false.
                                return double.IsNaN(value);
        }
        /// <summary>
        /// Item must be ChartDataItem&lt;double?, double?&gt;, matching SetNullableItemToolTip
        /// below.
        /// </summary>
        internal static void SetNullableItemLabel(object item, object label)
        {
                                ((ChartDataItem<double?, double?>)item).Label = (string)label;
        }
        internal static void SetNullableItemToolTip(object item, object toolTip)
        {
                                ((ChartDataItem<double?, double?>)item).ToolTip = (string)toolTip;
        }
        /// <summary>
        /// Only items keyed by DateTime with nullable int values accept a color here.
        /// </summary>
        internal static void SetTimeItemColor(object item, Color color)
        {
                                ((ChartDataItem<DateTime, int?>)item).Color = color;
        }
        internal static int GetItemCount(object items)
        {
                                // Counts the bindable collection directly, so the cast fails for
                                // any other IChartDataItem container.
                                return ((BindableCollection<IChartDataItem>)items).Count;
        }
        internal static void SetIsVisible(object collection, bool value)
        {
                                ((ChartDataItemCollection)collection).IsVisible = value;
        }
        internal static int GetDurationResolution(object tracking)
        {
            // Returns whatever GetTrackingStatusDurationResolution gives for the same tracking
            // object.
            return GetTrackingStatusDurationResolution(tracking);
        }
        /// <summary>
        /// The epochs arrive as objects and must be GPSTime, otherwise the cast throws before Add
        /// runs.
        /// </summary>
        internal static void AddTrackingPeriod(object tracking, GNSSFrequency gnssFrequency, object startEpoch, object endEpoch)
        {
                                ((SatelliteTracking)tracking).Add(gnssFrequency, (GPSTime)startEpoch, (GPSTime)endEpoch);
        }
        /// <summary>
        /// Same SatelliteTracking target as AddTrackingPeriod, but records a status for the
        /// frequency instead of a time span.
        /// </summary>
        internal static void AddTrackingStatus(object tracking, GNSSFrequency gnssFrequency, GNSSTrackingStatus gnssTrackingStatus)
        {
                                ((SatelliteTracking)tracking).Add(gnssFrequency, gnssTrackingStatus);
        }
        internal static object GetTrackingStatusUsedText()
        {
                                return Resources.Chart_TrackingStatus_Used;
        }
        internal static object GetTrackingStatusNoDataText()
        {
                                return Resources.Chart_TrackingStatus_NoData;
        }
        internal static double Power(double value, double exponent)
        {
                                // For example Power(2, 3) returns 8; a negative base with a
                                // fractional exponent yields NaN.
                                return global::System.Math.Pow(value, exponent);
        }
        internal static double Absolute(double value)
        {
                                return global::System.Math.Abs(value);
        }
        internal static double Maximum(double first, double second)
        {
                                // If either argument is NaN, Math.Max returns NaN rather than the
                                // other value.
                                return global::System.Math.Max(first, second);
        }
        internal static double Ceiling(double value)
        {
                                // Rounds toward positive infinity: 2.1 becomes 3, while -2.1
                                // becomes -2.
                                return global::System.Math.Ceiling(value);
        }
        /// <summary>
        /// The minimum is stored as IComparable, so it must be a comparable value such as a
        /// DateTime or double; null passes the cast.
        /// </summary>
        internal static void SetMinHorizontalAxis(object collection, object minimum)
        {
                                ((ChartDataItemCollection)collection).MinHorizontalAxis = (IComparable)minimum;
        }
        internal static void SetMaxVerticalAxis(object collection, object maximum)
        {
                                ((ChartDataItemCollection)collection).MaxVerticalAxis = (IComparable)maximum;
        }
        internal static Color CreateColor(byte red, byte green, byte blue)
        {
                                // FromRgb sets alpha to 255, so the color is always fully opaque.
                                return Color.FromRgb(red, green, blue);
        }
        internal static object GetLogger()
        {
                                // GetCurrentClassLogger names the logger after the class calling
                                // it, which is ChartUtility here, so every caller of this helper
                                // shares that one logger.
                                return NLog.LogManager.GetCurrentClassLogger();
        }
        internal static int GetWeightedAngleCount(object weightedAngles)
        {
                                // The argument must be a collection of named (Angle, Weight)
                                // tuples; other sequences fail the cast.
                                return ((ICollection<(double Angle, double Weight)>)weightedAngles).Count;
        }
        internal static bool AlmostEqual(double first, double second, int decimalPlaces)
        {
                                return MathPrecision.AlmostEqualInDecimalPlacesNaNAware(first, second, decimalPlaces);
        }
        internal static TimeSpan Subtract(DateTime end, DateTime start)
        {
                                // An end earlier than start yields a negative TimeSpan; DateTime
                                // subtraction ignores Kind, so mixed UTC and local values are not
                                // converted.
                                return end - start;
        }
        #endregion
    }
}
