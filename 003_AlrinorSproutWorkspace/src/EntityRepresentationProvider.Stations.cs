/*
 * Turns a distance along an alignment into a station label. The distance is converted to the
 * requested unit, and its sign is set aside. The magnitude is then split into whole kilometres or
 * hectometres plus a zero-padded remainder, and the prefix and sign are put back in front; Station
 * does the split for a single unit length.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {
        /// <summary>
        /// The station label of a distance along an alignment (in metres), in the given unit, e.g. with three
        /// decimals "1+234.500" (Kilo), "12+34.500" (Hecto), "1.2+34.500" (KiloDotHecto) or "1234.500" (any
        /// other format), after the prefix.
        /// </summary>
        private string GetCrossSectionLabelDistanceAlong(double distanceAlong, StationLabelFormatKind format, string prefix, int decimals, LinearUnit unit)
        {
            double value = Distance.ToUnit(distanceAlong, unit);
            string sign = value < 0 ? "-" : string.Empty;
            // The split runs on the magnitude because Floor of a negative value rounds away from
            // zero; for -1234.5 it would give -2.
            value = System.Math.Abs(value);
            string fraction = decimals > 0 ? "." + new string('0', decimals) : string.Empty;
            string label;
            switch (format)
            {
                case StationLabelFormatKind.Kilo:
                    // With three decimals, 1234.5 splits as Floor(1.2345) = 1 with remainder
                    // 234.5, giving "1+234.500".
                    label = Station(value, 1000, "000" + fraction);
                    break;
                case StationLabelFormatKind.Hecto:
                    label = Station(value, 100, "00" + fraction);
                    break;
                case StationLabelFormatKind.KiloDotHecto:
                    double kilometres = System.Math.Floor(value / 1000);
                    // For 1234.5 there is 1 whole kilometre, and Station(234.5, 100) gives
                    // "2+34.500", so the label is "1.2+34.500".
                    label = kilometres.ToString("0", CultureInfo.InvariantCulture) + "." + Station(value - kilometres * 1000, 100, "00" + fraction);
                    break;
                default:
                    label = value.ToString("0" + fraction, CultureInfo.InvariantCulture);
                    break;
            }

            // A null prefix counts as empty.
            return (prefix ?? string.Empty) + sign + label;
        }

        private static string Station(double value, double unitLength, string restFormat)
        {
            double units = System.Math.Floor(value / unitLength);
            return units.ToString("0", CultureInfo.InvariantCulture) + "+" + (value - units * unitLength).ToString(restFormat, CultureInfo.InvariantCulture);
        }
    }
}
