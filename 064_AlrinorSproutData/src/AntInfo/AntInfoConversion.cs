/*
 * Helpers that turn the text fields of antenna information records into typed values: correction
 * kind tags, doubles parsed with the invariant culture, and angles and distances passed through
 * the unit library's extension conversions.
 */
using System;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.AntInfo
{
    internal static class AntInfoConversion
    {
        internal static AntennaCorrectionKind ToAntennaCorrectionKind(string type)
        {
            // The comparison is exact and ordinal: lower case, padding and null all give Unknown.
            if (string.Equals("ABS", type))
                return AntennaCorrectionKind.Absolute;
            else if (string.Equals("REL", type))
                return AntennaCorrectionKind.Relative;
            return AntennaCorrectionKind.Unknown;
        }

        /// <summary>
        /// A null or empty value gives false with NaN. Any other value is trimmed and parsed with
        /// NumberStyles.Any, so "1,234.5" gives 1234.5. A failed parse, whitespace-only input
        /// included, gives false with result 0.
        /// </summary>
        internal static bool TryParseDouble(string value, out double result)
        {
            result = double.NaN;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            return double.TryParse(value.Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result);
        }

        internal static double ToRawAngle(double value, Alrinor.Sprout.Math.Units.AngularUnit angularUnit)
        {
            return value.ToRawAngle(angularUnit);
        }

        internal static double ToDistance(double value, Alrinor.Sprout.Math.Units.LinearUnit linearUnit)
        {
            return value.ToDistance(linearUnit);
        }
    }
}
