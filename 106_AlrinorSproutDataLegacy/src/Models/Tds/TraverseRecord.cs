/*
 * Turns one text record of traverse observations into an object whose angles, distances and point
 * names can be read but not changed from outside. Parse hands the raw string to
 * Conversion.GetFieldHeaders, then looks up each known field name in the returned dictionary.
 * Numeric fields go through invariant-culture parsing, and text fields are copied as they are.
 * Every numeric property starts as NaN, so a field that is missing or fails to parse stays NaN,
 * while a missing text field stays null. Because the setters are private, the constructor and
 * Parse are the only places these values are written.
 */
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class TraverseRecord
    {
        /// <summary>
        /// Backing values for the numeric properties. The constructor sets each to NaN so that an
        /// unrecorded value differs from a measured zero; callers must test with double.IsNaN,
        /// since NaN never compares equal to anything, itself included.
        /// </summary>
        private double pu;
        private double pv;
        private double pw;
        private double px;
        private double py;
        private double pz;
        /// <summary>
        /// The string fields get no initial value and stay null when Parse finds no matching
        /// header.
        /// </summary>
        private string qa;
        private string qb;
        private double qc;
        private string qd;
        private double qe;
        private double qf;

        /// <summary>
        /// Seeds all nine numeric fields with NaN, the marker Parse relies on to leave absent
        /// values distinguishable.
        /// </summary>
        public TraverseRecord()
        {
            this.pu = double.NaN;
            this.pv = double.NaN;
            this.pw = double.NaN;
            this.px = double.NaN;
            this.py = double.NaN;
            this.pz = double.NaN;
            this.qc = double.NaN;
            this.qe = double.NaN;
            this.qf = double.NaN;
        }

        public double AngleLeft
        {
            get => this.pu;
            private set
            {
                this.pu = value;
            }
        }

        public double AngleRight
        {
            get => this.pv;
            private set
            {
                this.pv = value;
            }
        }

        public double Azimuth
        {
            get => this.pw;
            private set
            {
                this.pw = value;
            }
        }

        public double ChangeElevation
        {
            get => this.px;
            private set
            {
                this.px = value;
            }
        }

        public double DeflectionLeft
        {
            get => this.py;
            private set
            {
                this.py = value;
            }
        }

        public double DeflectionRight
        {
            get => this.pz;
            private set
            {
                this.pz = value;
            }
        }

        public string Description
        {
            get => this.qa;
            private set
            {
                this.qa = value;
            }
        }

        public string ForesightPoint
        {
            get => this.qb;
            private set
            {
                this.qb = value;
            }
        }

        public double HorizontalDistance
        {
            get => this.qc;
            private set
            {
                this.qc = value;
            }
        }

        public string OccupyPoint
        {
            get => this.qd;
            private set
            {
                this.qd = value;
            }
        }

        public double SlopeDistance
        {
            get => this.qe;
            private set
            {
                this.qe = value;
            }
        }

        public double Zenith
        {
            get => this.qf;
            private set
            {
                this.qf = value;
            }
        }

        /// <summary>
        /// Returns null for null or empty input, or when the header lookup yields no dictionary;
        /// otherwise it returns a record, even if no known key matched, in which case every number
        /// is NaN and every string null.
        /// </summary>
        public static TraverseRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Parse depends on this dictionary for every lookup below, and a null result ends
            // parsing before any record is built.
            IDictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }

            // Each lookup below is independent of the others, so their order does not change the
            // result, and a bad value in one field does not stop the rest.
            var traverseRecord = new TraverseRecord();

            if (fieldHeaders.TryGetValue(DataFieldName.AngleRight, out string angleRight))
            {
                // NumberStyles.Any with the invariant culture accepts signs, exponents,
                // surrounding whitespace and comma thousands separators with a point as the
                // decimal mark. For example, "1,234.5" gives 1234.5 on any machine culture, while
                // text that cannot be read leaves the property at NaN.
                if (double.TryParse(angleRight, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.AngleRight = result;
                }
            }

            if (fieldHeaders.TryGetValue(DataFieldName.AngleLeft, out string angleLeft))
            {
                if (double.TryParse(angleLeft, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.AngleLeft = result;
                }
            }

            if (fieldHeaders.TryGetValue(DataFieldName.Zenith, out string zenith))
            {
                if (double.TryParse(zenith, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.Zenith = result;
                }
            }

            if (fieldHeaders.TryGetValue(DataFieldName.SlopeDistance, out string slopeDistance))
            {
                if (double.TryParse(slopeDistance, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.SlopeDistance = result;
                }
            }

            // The header named HeightDifference is the source for ChangeElevation; no other key
            // sets that property.
            if (fieldHeaders.TryGetValue(DataFieldName.HeightDifference, out string changeElevation))
            {
                if (double.TryParse(changeElevation, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.ChangeElevation = result;
                }
            }

            if (fieldHeaders.TryGetValue(DataFieldName.HorizontalDistance, out string horizontalDistance))
            {
                if (double.TryParse(horizontalDistance, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.HorizontalDistance = result;
                }
            }

            // Text values are stored without trimming or checking, so whatever string the
            // dictionary holds is what callers see.
            if (fieldHeaders.TryGetValue(DataFieldName.Description, out string description))
            {
                traverseRecord.Description = description;
            }

            if (fieldHeaders.TryGetValue(DataFieldName.Azimuth, out string azimuth))
            {
                if (double.TryParse(azimuth, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.Azimuth = result;
                }
            }

            // The foresight and occupy point names are kept as strings and are not parsed as
            // numbers.
            if (fieldHeaders.TryGetValue(DataFieldName.ForesightPoint, out string fs))
            {
                traverseRecord.ForesightPoint = fs;
            }

            if (fieldHeaders.TryGetValue(DataFieldName.OccupyPoint, out string os))
            {
                traverseRecord.OccupyPoint = os;
            }

            // The local names here are crossed with the properties, but the key DeflectionRight
            // fills DeflectionRight and the key DeflectionLeft fills DeflectionLeft below.
            if (fieldHeaders.TryGetValue(DataFieldName.DeflectionRight, out string deflectionLeft))
            {
                if (double.TryParse(deflectionLeft, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.DeflectionRight = result;
                }
            }

            if (fieldHeaders.TryGetValue(DataFieldName.DeflectionLeft, out string deflectionRight))
            {
                if (double.TryParse(deflectionRight, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    traverseRecord.DeflectionLeft = result;
                }
            }

            return traverseRecord;
        }
    }
}
