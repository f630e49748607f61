/*
 * Turns one setup text record into four coded settings (angle unit, azimuth direction, distance
 * unit, earth curvature) and two numbers, an EDM offset and a scale factor. Parse reads each by
 * key from Conversion.GetFieldHeaders; every field is optional and read on its own, so one bad
 * value never stops the others. Coded settings that are missing or invalid keep the enum's zero
 * value, while the two numbers keep NaN.
 */
using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class ModeSetupRecord
    {
        private AngleUnit angleUnit;
        private AzimuthDirection azimuthDirection;
        private DistanceUnit distanceUnit;
        private EarthCurvature earthCurvature;
        /// <summary>
        /// NaN, unlike the enums' zero default, lets callers tell an absent or unreadable offset or
        /// scale factor from a real zero.
        /// </summary>
        private double edmOffset = double.NaN;
        private double scaleFactor = double.NaN;

        public AngleUnit AngleUnit
        {
            get => angleUnit;
            private set => angleUnit = value;
        }

        public AzimuthDirection AzimuthDirection
        {
            get => azimuthDirection;
            private set => azimuthDirection = value;
        }

        public DistanceUnit DistanceUnit
        {
            get => distanceUnit;
            private set => distanceUnit = value;
        }

        public EarthCurvature EarthCurvature
        {
            get => earthCurvature;
            private set => earthCurvature = value;
        }

        public double EdmOffset
        {
            get => edmOffset;
            private set => edmOffset = value;
        }

        public double ScaleFactor
        {
            get => scaleFactor;
            private set => scaleFactor = value;
        }

        /// <summary>
        /// Returns null for null or empty text or when no headers come back; otherwise a record is
        /// always returned.
        /// </summary>
        public static ModeSetupRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var headers = Conversion.GetFieldHeaders(value);
            if (headers == null)
            {
                return null;
            }

            var modeSetup = new ModeSetupRecord();

            if (headers.TryGetValue("AU", out var angleUnitValue))
            {
                // NumberStyles.Any lets the integer code carry a sign, spaces or zero-only
                // decimals, so "2.0" reads as 2 while "2.5" fails and leaves the setting alone.
                if (int.TryParse(angleUnitValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var angleUnitIndex))
                {
                    // Enum.IsDefined keeps out codes the enum has no member for: an "AU" of "2"
                    // sets AngleUnit only if some member has value 2, and any other number leaves
                    // it at the zero value. The other three coded fields follow the same
                    // three-step check.
                    if (Enum.IsDefined(typeof(AngleUnit), angleUnitIndex))
                    {
                        modeSetup.AngleUnit = (AngleUnit)angleUnitIndex;
                    }
                }
            }

            if (headers.TryGetValue("AD", out var azimuthDirectionValue))
            {
                if (int.TryParse(azimuthDirectionValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var azimuthDirectionIndex))
                {
                    if (Enum.IsDefined(typeof(AzimuthDirection), azimuthDirectionIndex))
                    {
                        modeSetup.AzimuthDirection = (AzimuthDirection)azimuthDirectionIndex;
                    }
                }
            }

            if (headers.TryGetValue("UN", out var distanceUnitValue))
            {
                if (int.TryParse(distanceUnitValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var distanceUnitIndex))
                {
                    if (Enum.IsDefined(typeof(DistanceUnit), distanceUnitIndex))
                    {
                        modeSetup.DistanceUnit = (DistanceUnit)distanceUnitIndex;
                    }
                }
            }

            if (headers.TryGetValue("EC", out var earthCurvatureValue))
            {
                if (int.TryParse(earthCurvatureValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var earthCurvatureIndex))
                {
                    if (Enum.IsDefined(typeof(EarthCurvature), earthCurvatureIndex))
                    {
                        modeSetup.EarthCurvature = (EarthCurvature)earthCurvatureIndex;
                    }
                }
            }

            // The EDM offset key comes from the Keys.Eho constant rather than a string literal
            // like the other fields.
            if (headers.TryGetValue(Keys.Eho, out var edmOffsetValue))
            {
                if (double.TryParse(edmOffsetValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var edmOffset))
                {
                    modeSetup.EdmOffset = edmOffset;
                }
            }

            if (headers.TryGetValue("SF", out var scaleFactorValue))
            {
                if (double.TryParse(scaleFactorValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var scaleFactor))
                {
                    modeSetup.ScaleFactor = scaleFactor;
                }
            }

            return modeSetup;
        }
    }
}
