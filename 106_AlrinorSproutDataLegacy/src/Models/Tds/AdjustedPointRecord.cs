/*
 * Turns one text record into a point carrying a name, a description and adjusted northing, easting
 * and elevation. Parse passes the text to Conversion.GetFieldHeaders and reads each field by key,
 * and every field is optional: a missing key leaves its property unset, and a coordinate whose
 * text fails to parse stays NaN. Setters are private, so Parse is the only way values get in.
 */
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class AdjustedPointRecord
    {
        /// <summary>
        /// NaN marks a coordinate that was absent or unreadable, so a real 0.0 stays
        /// distinguishable from no value.
        /// </summary>
        private double easting = double.NaN;
        private double elevation = double.NaN;
        private double northing = double.NaN;
        private string description;
        private string pointName;

        public double AdjustedEasting
        {
            get => easting;
            private set => easting = value;
        }

        public double AdjustedElevation
        {
            get => elevation;
            private set => elevation = value;
        }

        public double AdjustedNorthing
        {
            get => northing;
            private set => northing = value;
        }

        public string Description
        {
            get => description;
            private set => description = value;
        }

        public string PointName
        {
            get => pointName;
            private set => pointName = value;
        }

        /// <summary>
        /// Returns null for null or empty text or when no headers come back; otherwise it always
        /// returns a record, even one with no field filled.
        /// </summary>
        public static AdjustedPointRecord Parse(string value)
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

            var adjustedPoint = new AdjustedPointRecord();
            if (headers.TryGetValue("STA", out var pointName))
            {
                adjustedPoint.PointName = pointName;
            }

            if (headers.TryGetValue("N0.ADJ", out var northingText))
            {
                // NumberStyles.Any with the invariant culture takes '.' as the decimal point and
                // ',' as a group separator, so "1,234.5" reads as 1234.5; the easting and
                // elevation parses below work the same way.
                if (double.TryParse(northingText, NumberStyles.Any, CultureInfo.InvariantCulture, out var northing))
                {
                    adjustedPoint.AdjustedNorthing = northing;
                }
            }

            if (headers.TryGetValue("E0.ADJ", out var eastingText))
            {
                if (double.TryParse(eastingText, NumberStyles.Any, CultureInfo.InvariantCulture, out var easting))
                {
                    adjustedPoint.AdjustedEasting = easting;
                }
            }

            if (headers.TryGetValue("ELEV.ADJ", out var elevationText))
            {
                if (double.TryParse(elevationText, NumberStyles.Any, CultureInfo.InvariantCulture, out var elevation))
                {
                    adjustedPoint.AdjustedElevation = elevation;
                }
            }

            if (headers.TryGetValue("DESC", out var description))
            {
                adjustedPoint.Description = description;
            }

            return adjustedPoint;
        }
    }
}
