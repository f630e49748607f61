/*
 * Turns a string of coded fields into a position record whose properties can only be set inside
 * this class. Parse hands the string to Conversion.GetFieldHeaders, which yields text values
 * looked up by field code, then parses each recognised code into its matching property. A field
 * that is absent or fails to parse leaves its default in place: NaN for the doubles, TimeSpan.Zero
 * for the time and the zero value of each enum. Parse returns null when the input is null or empty
 * or when no headers come back.
 */
using System;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Describes the location of an object.
    /// </summary>
    internal sealed class GeodeticPosition
    {
        /// <summary>
        /// Unless Parse assigns it, this keeps the enum's zero value.
        /// </summary>
        private Classification classification;
        /// <summary>
        /// NaN marks a value the source never supplied, so it differs from a real 0. Test for it
        /// with double.IsNaN, because NaN never compares equal to itself.
        /// </summary>
        private double ellipsoidHeight = double.NaN;
        private GpsMeasureMethod gpsMethod;
        private double hdop = double.NaN;
        private double horizontalRms = double.NaN;
        private double latitude = double.NaN;
        private double longitude = double.NaN;
        /// <summary>
        /// Defaults to TimeSpan.Zero, so a missing time looks the same as a parsed zero time.
        /// </summary>
        private TimeSpan time;
        private double vdop = double.NaN;
        private double verticalRms = double.NaN;

        /// <summary>
        /// Gets the point classification.
        /// </summary>
        public Classification Classification
        {
            get { return this.classification; }
            // Parse is the only member that calls these private setters, so every value comes from
            // the parsed string.
            private set { this.classification = value; }
        }

        /// <summary>
        /// Gets the ellipsoid height in metres.
        /// </summary>
        public double EllipsoidHeight
        {
            get { return this.ellipsoidHeight; }
            private set { this.ellipsoidHeight = value; }
        }

        /// <summary>
        /// Gets the GPS measuring method.
        /// </summary>
        public GpsMeasureMethod GpsMethod
        {
            get { return this.gpsMethod; }
            private set { this.gpsMethod = value; }
        }

        /// <summary>
        /// Gets the horizontal dilution of the precision value for the current fix.
        /// </summary>
        public double Hdop
        {
            get { return this.hdop; }
            private set { this.hdop = value; }
        }

        /// <summary>
        /// Gets the estimated horizontal position error of the current fix in metres
        /// (RMS Value).
        /// </summary>
        public double HorizontalRms
        {
            get { return this.horizontalRms; }
            private set { this.horizontalRms = value; }
        }

        /// <summary>
        /// Gets the latitude.
        /// </summary>
        public double Latitude
        {
            get { return this.latitude; }
            private set { this.latitude = value; }
        }

        /// <summary>
        /// Gets the longitude.
        /// </summary>
        public double Longitude
        {
            get { return this.longitude; }
            private set { this.longitude = value; }
        }

        /// <summary>
        /// Gets the time of measurement.
        /// </summary>
        public TimeSpan Time
        {
            get { return this.time; }
            private set { this.time = value; }
        }

        /// <summary>
        /// Gets the vertical dilution of precision for the current fix.
        /// </summary>
        public double Vdop
        {
            get { return this.vdop; }
            private set { this.vdop = value; }
        }

        /// <summary>
        /// Gets the estimated vertical position error of the current fix in metres
        /// (RMS Value).
        /// </summary>
        public double VerticalRms
        {
            get { return this.verticalRms; }
            private set { this.verticalRms = value; }
        }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>An instance of the <see cref="GeodeticPosition" /> class.</returns>
        public static GeodeticPosition Parse(string value)
        {
            // Callers get null here rather than an empty record and must check for it.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Lookups below are by field code, such as "13" or "EH".
            var headers = Conversion.GetFieldHeaders(value);

            if (headers == null)
            {
                return null;
            }

            GeodeticPosition result = new GeodeticPosition();

            // Only text that exactly matches Settings.TimeFormat is accepted; anything else leaves
            // Time at zero.
            if (headers.TryGetValue("13", out string timeValue)
                && TimeSpan.TryParseExact(
                       timeValue,
                       Settings.TimeFormat,
                       CultureInfo.InvariantCulture,
                       out TimeSpan time))
            {
                result.Time = time;
            }

            // NumberStyles.Any with the invariant culture reads "." as the decimal point on any
            // machine and also allows signs, exponents and group separators, so "1,234.5" becomes
            // 1234.5.
            if (headers.TryGetValue("15", out string latitudeValue)
                && double.TryParse(
                       latitudeValue,
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out double latitude))
            {
                result.Latitude = latitude;
            }

            if (headers.TryGetValue("16", out string longitudeValue)
                && double.TryParse(
                       longitudeValue,
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out double longitude))
            {
                result.Longitude = longitude;
            }

            if (headers.TryGetValue("17", out string ellipsoidValue)
                && double.TryParse(
                       ellipsoidValue,
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out double ellipsoid))
            {
                result.EllipsoidHeight = ellipsoid;
            }

            // This check runs after code "17", so when both parse, EH wins. For example, 17=45.2
            // and EH=45.9 give 45.9. If EH fails to parse, the value from "17" stays.
            if (headers.TryGetValue("EH", out string alternateEllipsoidValue)
                && double.TryParse(
                       alternateEllipsoidValue,
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out double alternateEllipsoid))
            {
                result.EllipsoidHeight = alternateEllipsoid;
            }

            if (headers.TryGetValue("25", out string horizontalRmsValue)
                && double.TryParse(
                       horizontalRmsValue,
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out var horizontalRms))
            {
                result.HorizontalRms = horizontalRms;
            }

            if (headers.TryGetValue("26", out string verticalRmsValue)
                && double.TryParse(
                       verticalRmsValue,
                       NumberStyles.Any,
                       CultureInfo.InvariantCulture,
                       out var verticalRms))
            {
                result.VerticalRms = verticalRms;
            }

            // Codes "24" and "23" set separate properties, so the order of these two checks does
            // not change the result.
            if (headers.TryGetValue("24", out string hdopValue)
                && double.TryParse(hdopValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var hdop))
            {
                result.Hdop = hdop;
            }

            if (headers.TryGetValue("23", out string vdopValue)
                && double.TryParse(vdopValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var vdop))
            {
                result.Vdop = vdop;
            }

            // The integer must match a defined member of GpsMeasureMethod; any other number leaves
            // GpsMethod at its default.
            if (headers.TryGetValue("18", out string gpsMethodValue)
                && int.TryParse(gpsMethodValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var gpsMethod)
                && Enum.IsDefined(typeof(GpsMeasureMethod), gpsMethod))
            {
                result.GpsMethod = (GpsMeasureMethod)gpsMethod;
            }

            // This reads key "25", the same field that set HorizontalRms, so one value can feed
            // both. int.TryParse accepts "3" or "3.0" but rejects "0.012", which leaves
            // Classification at its default.
            if (headers.TryGetValue("25", out string value2)
                && int.TryParse(value2, NumberStyles.Any, CultureInfo.InvariantCulture, out var classification)
                && Enum.IsDefined(typeof(Classification), classification))
            {
                result.Classification = (Classification)classification;
            }

            // A result is returned even when no field parsed, so every double may still be NaN.
            return result;
        }
    }
}
