/*
 * Turns one text record into a stake-out observation. Conversion.GetFieldHeaders maps the text to
 * named fields, and each recognised field is copied onto a new StakeOutRecord. Point names are
 * copied unchanged. Angle, zenith and slope distance are parsed as invariant-culture numbers and
 * stay NaN when they are absent or unreadable. The setters are private, so Parse is the only code
 * shown that fills a record.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    using System.Collections.Generic;
    using System.Globalization;

    internal sealed class StakeOutRecord
    {
        private double AngleRightKeyField;

        private string ForesightPointKeyField;

        private string OccupyPointKeyField;

        private double SlopeDistanceKeyField;

        private double ZenithKeyField;

        /// <summary>
        /// Numeric fields start as NaN so callers can tell a missing value from a real zero; the
        /// two point names start as null.
        /// </summary>
        public StakeOutRecord()
        {
            this.AngleRightKeyField = double.NaN;
            this.SlopeDistanceKeyField = double.NaN;
            this.ZenithKeyField = double.NaN;
        }

        public double AngleRight
        {
            get
            {
                return this.AngleRightKeyField;
            }

            private set
            {
                this.AngleRightKeyField = value;
            }
        }

        public string ForesightPoint
        {
            get
            {
                return this.ForesightPointKeyField;
            }

            private set
            {
                this.ForesightPointKeyField = value;
            }
        }

        public string OccupyPoint
        {
            get
            {
                return this.OccupyPointKeyField;
            }

            private set
            {
                this.OccupyPointKeyField = value;
            }
        }

        public double SlopeDistance
        {
            get
            {
                return this.SlopeDistanceKeyField;
            }

            private set
            {
                this.SlopeDistanceKeyField = value;
            }
        }

        public double Zenith
        {
            get
            {
                return this.ZenithKeyField;
            }

            private set
            {
                this.ZenithKeyField = value;
            }
        }

        /// <summary>
        /// Returns null for null or empty input, or when no field map comes back. Otherwise it
        /// always returns a record, even if no key matches, and then every property keeps its
        /// default.
        /// </summary>
        public static StakeOutRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Each later step reads only from this map, so a key that is missing from it simply
            // leaves the matching property untouched.
            Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);
            if (fields == null)
            {
                return null;
            }

            StakeOutRecord record = new StakeOutRecord();

            string occupyPoint;
            if (fields.TryGetValue((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7226), out occupyPoint))
            {
                record.OccupyPoint = occupyPoint;
            }

            string foresightPoint;
            if (fields.TryGetValue((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7378), out foresightPoint))
            {
                record.ForesightPoint = foresightPoint;
            }

            string angleRightText;
            double angleRight;
            // NumberStyles.Any with the invariant culture treats ',' as a thousands separator and
            // '.' as the decimal point, so "1,234.5" becomes 1234.5. Text that fails to parse
            // leaves AngleRight at NaN and raises no error.
            if (fields.TryGetValue((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7314), out angleRightText)
                && double.TryParse(angleRightText, NumberStyles.Any, CultureInfo.InvariantCulture, out angleRight))
            {
                record.AngleRight = angleRight;
            }

            string zenithText;
            double zenith;
            // The same rule applies to zenith: a missing or unreadable value keeps NaN.
            if (fields.TryGetValue((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7322), out zenithText)
                && double.TryParse(zenithText, NumberStyles.Any, CultureInfo.InvariantCulture, out zenith))
            {
                record.Zenith = zenith;
            }

            string slopeDistanceText;
            double slopeDistance;
            // Slope distance follows the same rule, so NaN marks a missing or unreadable distance.
            if (fields.TryGetValue((string)l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6598), out slopeDistanceText)
                && double.TryParse(slopeDistanceText, NumberStyles.Any, CultureInfo.InvariantCulture, out slopeDistance))
            {
                record.SlopeDistance = slopeDistance;
            }

            return record;
        }
    }
}
