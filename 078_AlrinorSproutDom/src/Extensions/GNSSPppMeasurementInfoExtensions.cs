/*
 * Extension methods on a PPP measurement record that fill in its system fields from the
 * per-constellation satellite info, work out when the occupation ends, test for any satellite
 * info, and reduce the measured antenna height to a vertical height. The two Determine methods
 * write into the record through its setters and use one shared helper. The other methods only
 * read. A null record is ignored by the writers and by HasSvInfo, but makes the time and height
 * methods throw.
 */
using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom.Extensions
{
    public static class GNSSPppMeasurementInfoExtensions
    {
        /// <summary>
        /// Passes the current SystemUsed and the GPS, GLONASS, Galileo, BeiDou and QZSS info to the
        /// shared helper, then stores the helper's result back in SystemUsed.
        /// </summary>
        public static void DetermineSystemUsed(this IGNSSPppMeasurementInfo gnssPppMeasurementInfo)
        {
            if (gnssPppMeasurementInfo == null)
            {
                return;
            }

            gnssPppMeasurementInfo.SystemUsed = GNSSBaselineExtensions.DetermineSystemUsedToFix(gnssPppMeasurementInfo.SystemUsed, gnssPppMeasurementInfo.GpsSvInfo, gnssPppMeasurementInfo.GlonassSvInfo, gnssPppMeasurementInfo.GalileoSvInfo, gnssPppMeasurementInfo.BeidouSvInfo, gnssPppMeasurementInfo.QzssSvInfo);
        }

        /// <summary>
        /// Works like DetermineSystemUsed but reads and writes SystemUsedToFix.
        /// </summary>
        public static void DetermineSystemUsedToFix(this IGNSSPppMeasurementInfo gnssPppMeasurementInfo)
        {
            if (gnssPppMeasurementInfo == null)
            {
                return;
            }

            gnssPppMeasurementInfo.SystemUsedToFix = GNSSBaselineExtensions.DetermineSystemUsedToFix(gnssPppMeasurementInfo.SystemUsedToFix, gnssPppMeasurementInfo.GpsSvInfo, gnssPppMeasurementInfo.GlonassSvInfo, gnssPppMeasurementInfo.GalileoSvInfo, gnssPppMeasurementInfo.BeidouSvInfo, gnssPppMeasurementInfo.QzssSvInfo);
        }

        public static GPSTime EndOfOccupation(this IGNSSPppMeasurementInfo gnssPppMeasurementInfo)
        {
            if (gnssPppMeasurementInfo == null)
            {
                throw new ArgumentNullException("gnssPppMeasurementInfo");
            }

            // A missing start gives null instead of throwing; otherwise the occupation time is
            // added with the GPSTime addition operator.
            return gnssPppMeasurementInfo.StartOfOccupation == null ? null : gnssPppMeasurementInfo.StartOfOccupation + gnssPppMeasurementInfo.OccupationTime;
        }

        public static bool HasSvInfo(this IGNSSPppMeasurementInfo gnssPppMeasurementInfo)
        {
            if (gnssPppMeasurementInfo == null)
            {
                return false;
            }

            // True as soon as any one of the five constellations has info, whatever that info
            // contains.
            return gnssPppMeasurementInfo.GpsSvInfo != null || gnssPppMeasurementInfo.GlonassSvInfo != null || gnssPppMeasurementInfo.BeidouSvInfo != null || gnssPppMeasurementInfo.GalileoSvInfo != null || gnssPppMeasurementInfo.QzssSvInfo != null;
        }

        /// <summary>
        /// NaN for horizontalOffset means no offset was given, so a slope height falls back to the
        /// antenna's own offset.
        /// </summary>
        public static double TrueVerticalAntennaHeight(this IGNSSPppMeasurementInfo gnssPppMeasurementInfo, double horizontalOffset = Double.NaN)
        {
            if (gnssPppMeasurementInfo == null)
            {
                throw new ArgumentNullException("gnssPppMeasurementInfo");
            }

            double trueVerticalAntennaHeight = gnssPppMeasurementInfo.AntennaHeight;

            if (gnssPppMeasurementInfo.AntennaHeightKind == AntennaHeightKind.SlopeDistance)
            {
                if (Double.IsNaN(horizontalOffset) && gnssPppMeasurementInfo.AntennaInfo != null)
                {
                    horizontalOffset = gnssPppMeasurementInfo.AntennaInfo.HorizontalOffset;
                }

                // A slope reading needs a positive offset no longer than the slope; otherwise NaN
                // is returned before the carrier offset is added.
                if (Double.IsNaN(trueVerticalAntennaHeight) || Double.IsNaN(horizontalOffset) || horizontalOffset <= 0d || trueVerticalAntennaHeight < horizontalOffset)
                {
                    return Double.NaN;
                }

                // Pythagoras on slope and offset: slope 1.5 with offset 0.9 gives sqrt(2.25 -
                // 0.81) = 1.2.
                trueVerticalAntennaHeight = System.Math.Sqrt(trueVerticalAntennaHeight * trueVerticalAntennaHeight - horizontalOffset * horizontalOffset);
            }

            // A NaN carrier offset is skipped so it does not turn the height into NaN; other
            // height kinds reach this step with AntennaHeight unchanged.
            if (!Double.IsNaN(gnssPppMeasurementInfo.AntennaCarrierOffset))
            {
                trueVerticalAntennaHeight += gnssPppMeasurementInfo.AntennaCarrierOffset;
            }

            return trueVerticalAntennaHeight;
        }
    }
}
