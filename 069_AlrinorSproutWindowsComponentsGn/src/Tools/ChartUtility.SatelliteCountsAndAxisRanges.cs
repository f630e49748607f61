using System;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using NLog;
using Telerik.Windows.Controls.ChartView;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools;
using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;

/// <summary>
///     Utility class for Gnss charts.
/// </summary>
internal abstract partial class ChartUtility
{
    private static SatelliteTracking GetSatelliteCount(object gnssKernelResult)
    {
        // Without elevation/azimuth data there is nothing to count, and null is returned instead
        // of an empty result.
        if (((IGNSSKernelResult)gnssKernelResult).ElevationAzimuth == null)
        {
            return null;
        }

        var result = new SatelliteTracking();

        foreach (var satelliteItem in ((IGNSSKernelResult)gnssKernelResult).ElevationAzimuth)
        {
            GPSTime? currentEpoch = null;
            GPSTime? lastEpoch = null;
            // Visibility does not depend on frequency, so every satellite of one system is counted
            // under FrequencyBand.Unknown.
            var gnssFrequency = new GNSSFrequency(satelliteItem.Key.System, FrequencyBand.Unknown);

            foreach (var azimuthElevation in satelliteItem.Value)
            {
                // A visibility interval opens only on a Possible status while no interval is open.
                // Repeated Possible epochs keep the first start epoch.
                if (currentEpoch == null && azimuthElevation.Status == GNSSElevationAzimuth.Visibility.Visible)
                {
                    //// start of a visibility interval
                    currentEpoch = azimuthElevation.Epoch;
                    lastEpoch = azimuthElevation.Epoch;
                    continue;
                }

                // An Unknown or NotPossible status closes the open interval at that epoch. Closing
                // here means a later Possible epoch can open a new interval for the same
                // satellite.
                if (currentEpoch != null
                    && (azimuthElevation.Status == GNSSElevationAzimuth.Visibility.Unknown
                        || azimuthElevation.Status == GNSSElevationAzimuth.Visibility.NotPossible))
                {
                    //// end of a visibility interval
                    result.Add(gnssFrequency, currentEpoch, azimuthElevation.Epoch);
                    currentEpoch = null;
                }

                // Remembers the most recent Possible epoch, so an interval still open after the
                // loop has an end.
                if (azimuthElevation.Status == GNSSElevationAzimuth.Visibility.Visible)
                {
                    lastEpoch = azimuthElevation.Epoch;
                }
            }

            // A satellite that is still visible at its last epoch has an open interval. It is
            // closed at the last Possible epoch, so it is not lost.
            if (currentEpoch != null && lastEpoch != null)
            {
                result.Add(gnssFrequency, currentEpoch, lastEpoch);
            }
        }

        return result;
    }

    private static SatelliteTracking GetTrackedSatelliteCount(object gnssKernelResult)
    {
        // Without tracking status data, null is returned instead of an empty result.
        if (((IGNSSKernelResult)gnssKernelResult).TrackingStatus == null)
        {
            return null;
        }

        var result = new SatelliteTracking(GetTrackingStatusDurationResolution(gnssKernelResult));

        foreach (var satelliteItem in ((IGNSSKernelResult)gnssKernelResult).TrackingStatus)
        {
            foreach (var frequencyItem in satelliteItem.Value)
            {
                var gnssFrequency = new GNSSFrequency(satelliteItem.Key.System, frequencyItem.Key);

                // Only entries whose Status carries the Tracked bit are counted, so only tracked
                // periods reach the count. The test checks the full Tracked mask, so a status with
                // only part of that mask set is not counted.
                var validItems = frequencyItem.Value.Where(a => (a.Status & TrackingStatus.Tracked) == TrackingStatus.Tracked);

                foreach (var item in validItems)
                {
                    result.Add(gnssFrequency, item);
                }
            }
        }

        return result;
    }

    #region Functions

    /// <summary>
    ///     Converts a numeric tracking status to its string pendant.
    /// </summary>
    /// <param name="trackingStatus">The tracking status.</param>
    /// <returns>The string pendant for the tracking status.</returns>
    private static string GetTrackingStatus(TrackingStatus trackingStatus)
    {
        // The checks run in priority order, so a status with several flags gets the name of the
        // first matching one: Tracked, then MaxCoverage, then Rejected.
        if ((trackingStatus & TrackingStatus.Tracked) == TrackingStatus.Tracked)
        {
            return Resources.Chart_TrackingStatus_Tracked;
        }

        if ((trackingStatus & TrackingStatus.MaxCoverage) == TrackingStatus.MaxCoverage)
        {
            return Resources.Chart_TrackingStatus_MaxCoverage;
        }

        if ((trackingStatus & TrackingStatus.Rejected) == TrackingStatus.Rejected)
        {
            return Resources.Chart_TrackingStatus_Rejected;
        }

        return Resources.Chart_TrackingStatus_NotTracked;
    }

    /// <summary>
    ///     Get the duration resolution based on tracking status.
    /// </summary>
    /// <param name="gnssKernelResult">The gnss kernel result.</param>
    /// <returns>The duration resolution based on tracking status.</returns>
    private static int GetTrackingStatusDurationResolution(object gnssKernelResult)
    {
        int result = 0;

        if (gnssKernelResult != null)
        {
            var trackingStatus = ((IGNSSKernelResult)gnssKernelResult).TrackingStatus;
            if (trackingStatus != null)
            {
                foreach (var satelliteItem in trackingStatus)
                {
                    foreach (var frequencyItem in satelliteItem.Value)
                    {
                        // Adds the number of entries without the full Slot mask. Select(a =>
                        // a.Duration) does not change the count, so only the number of entries
                        // matters here, not their durations.
                        result = result + frequencyItem.Value.Where(a => ((a.Status & TrackingStatus.Slot) != TrackingStatus.Slot)).Select(a => a.Validity).Count();
                    }
                }
            }

            // More than 25 such entries across all satellites and frequencies selects resolution
            // 2, otherwise 0. For example, 26 entries give 2 and 25 give 0.
            if (result > 25)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    ///     Normalize an angle between 0.00 and 360.00.
    /// </summary>
    /// <param name="value">The value to normalize.</param>
    /// <returns>The normalized angle.</returns>
    private static double NormalizeAngle(double value)
    {
        // Only one turn is added or removed. A value above 720 or below -360 stays outside 0..360,
        // and exactly 360 is kept as it is.
        if (value > 360.0)
        {
            return value - 360.0;
        }

        if (value < 0.0)
        {
            return value + 360.0;
        }

        return value;
    }

    /// <summary>
    ///     Sets a symmetrical horizontal axis range with custom precision.
    /// </summary>
    /// <param name="minValue">The minimal value of the range.</param>
    /// <param name="maxValue">The maximal value of the range.</param>
    /// <param name="precision">The range precision.</param>
    /// <param name="chartDataItemCollection">The collection to set the range on.</param>
    private static void SetSymmetricalHorizontalAxisRange(double minValue, double maxValue, int precision, ChartDataItemCollection chartDataItemCollection)
    {
        // range of the axis will be multiple of 10^-precision
        var multiplier = System.Math.Pow(10.0, precision);

        // The larger magnitude of the two bounds is scaled and truncated toward zero. With
        // precision 1 and bounds -0.37/0.52, this gives 5.2 -> 5 -> 0.5.
        var doubleMax = System.Math.Max(System.Math.Abs(minValue), System.Math.Abs(maxValue)) * multiplier;
        var baseMax = System.Math.Truncate(doubleMax) / multiplier;
        // Keeps at least one step of 10^-precision, so a range of all zeros still gets a non-empty
        // axis such as -0.1..0.1.
        var max = System.Math.Max(baseMax, 1.0 / multiplier);

        chartDataItemCollection.MinHorizontalAxis = -max;
        chartDataItemCollection.MaxHorizontalAxis = max;
    }

    /// <summary>
    ///     Sets a symmetrical vertical axis range with custom precision.
    /// </summary>
    /// <param name="minValue">The minimal value of the range.</param>
    /// <param name="maxValue">The maximal value of the range.</param>
    /// <param name="precision">The range precision.</param>
    /// <param name="chartDataItemCollection">The collection to set the range on.</param>
    private static void SetSymmetricalVerticalAxisRange(double minValue, double maxValue, int precision, ChartDataItemCollection chartDataItemCollection)
    {
        // range of the axis will be multiple of 10^-precision
        var multiplier = System.Math.Pow(10.0, precision);

        // Same rule as the horizontal range. Truncation can make the axis slightly narrower than
        // the largest value, for example 0.52 -> 0.5.
        var doubleMax = System.Math.Max(System.Math.Abs(minValue), System.Math.Abs(maxValue)) * multiplier;
        var baseMax = System.Math.Truncate(doubleMax) / multiplier;
        var max = System.Math.Max(baseMax, 1.0 / multiplier);

        chartDataItemCollection.MinVerticalAxis = -max;
        chartDataItemCollection.MaxVerticalAxis = max;
    }

    /// <summary>
    ///     Convert a cartesian point to a polar point.
    /// </summary>
    /// <param name="cartesianPoint">The cartesian point to convert.</param>
    /// <returns>The Polar point.</returns>
    private static (double, double) ToPolarPoint(object cartesianPoint)
    {
        var point = (IPoint2)cartesianPoint;

        // The distance from the origin is taken as an angle from the zenith. Radius is then HalfPI
        // minus that distance, so the centre maps to HalfPI. Points farther out than HalfPI are
        // clamped to 0.
        var radius = Alrinor.Sprout.Math.MathPrecision.HalfPiAngle - System.Math.Sqrt(point.GetX() * point.GetX() + point.GetY() * point.GetY());
        if (radius < 0)
        {
            radius = 0.0;
        }

        var angle = System.Math.Atan2(point.GetY(), point.GetX());

        // Atan2 returns values in (-PI, PI]. Adding a turn to negative values moves the angle into
        // [0, 2PI).
        if (angle < 0.0)
        {
            angle += Alrinor.Sprout.Math.MathUtil.TwoPi;
        }

        return (angle, radius);
    }

    /// <summary>
    ///     Update a range from a value.
    /// </summary>
    /// <param name="value">The value to consider for the update.</param>
    /// <param name="minValue">The current minimum of the range to update.</param>
    /// <param name="maxValue">The current maximum of the range to update.</param>
    private static void UpdateRange(double value, ref double minValue, ref double maxValue)
    {
        // yes, it smells but it's the only way to keep performance

        if (double.IsNaN(minValue))
        {
            // NaN marks a range with no value yet, so the first value sets both bounds. A NaN
            // value itself never replaces an existing bound.
            minValue = value;
        }
        else if (value < minValue)
        {
            minValue = value;
        }

        if (double.IsNaN(maxValue))
        {
            maxValue = value;
        }
        else if (value > maxValue)
        {
            maxValue = value;
        }
    }

    #endregion
}
