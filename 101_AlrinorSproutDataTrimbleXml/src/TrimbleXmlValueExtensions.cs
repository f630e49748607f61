using System.Globalization;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.TrimbleXml
{
    /// <summary>
    /// Reads the text values of JobXML and FXL elements: numbers are written with the invariant
    /// culture, and a missing value reads as NaN (or 0 for an integer).
    /// </summary>
    internal static class TrimbleXmlValueExtensions
    {
        public static double ToDouble(this string value)
        {
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no group
            // separator: "1.5E3" reads as 1500, while "1,500" throws FormatException.
            return string.IsNullOrWhiteSpace(value) ? double.NaN : double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this string value)
        {
            // Blank text gives 0, not an error. "12.0" throws FormatException, and values beyond
            // the Int32 range throw OverflowException.
            return string.IsNullOrWhiteSpace(value) ? 0 : int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>A distance in meters.</summary>
        public static double ToDistance(this double value)
        {
            // The overloads here that take a unit also take a string receiver, so this
            // two-argument call binds to a double extension from the Units namespace and does not
            // call back into this class.
            return value.ToDistance(LinearUnit.Meter);
        }

        public static double ToDistance(this string value)
        {
            return value.ToDouble().ToDistance(LinearUnit.Meter);
        }

        public static double ToDistance(this string value, LinearUnit unit)
        {
            return value.ToDouble().ToDistance(unit);
        }

        /// <summary>An angle in radians.</summary>
        public static double ToAngle(this string value)
        {
            return value.ToDouble().ToAngle();
        }

        public static double ToAngle(this string value, AngularUnit unit)
        {
            return value.ToDouble().ToAngle(unit);
        }

        public static double ToRawAngle(this string value, AngularUnit unit)
        {
            return value.ToDouble().ToRawAngle(unit);
        }

        public static double ToLatitude(this string value, AngularUnit unit)
        {
            return value.ToDouble().ToLatitude(unit);
        }

        public static double ToLongitude(this string value, AngularUnit unit)
        {
            return value.ToDouble().ToLongitude(unit);
        }

        public static double ToPressure(this string value, PressureUnit unit)
        {
            return value.ToDouble().ToPressure(unit);
        }

        public static double ToTemperature(this string value, TemperatureUnit unit)
        {
            return value.ToDouble().ToTemperature(unit);
        }

        public static string ToHexString(this byte[] value)
        {
            // Each byte becomes two uppercase hex digits, so the bytes 10 and 255 give "0AFF". A
            // null array throws at value.Length.
            var text = new System.Text.StringBuilder(value.Length * 2);
            foreach (var b in value)
                text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            return text.ToString();
        }
    }
}
