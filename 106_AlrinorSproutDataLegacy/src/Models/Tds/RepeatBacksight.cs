/*
 * Turns one repeat back sight record string into an object naming the occupied and back sight
 * points, the measured angles and distance, the rod height and a description. Parse reads the
 * fields from the lookup built by Conversion.GetFieldHeaders, keyed by HeaderParser names. It
 * copies the text fields as they stand and sets the numeric ones only when they parse. Absent
 * numbers stay NaN and absent text stays null, and because the setters are private, only Parse
 * fills a record.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Encapsulates data stored in a repeat back sight record.
    /// </summary>
    internal sealed class RepeatBacksight
    {
        /// <summary>
        /// NaN marks an angle, height or distance the record did not give; the string fields use
        /// null for the same purpose.
        /// </summary>
        private double angleRight = double.NaN;

        private string backSightPoint;

        private string description;

        private double heightOfRodAtTheBacksight = double.NaN;

        private string occupiedPoint;

        private double slopeDistance = double.NaN;

        private double zenithAngle = double.NaN;
        
        public double AngleRight
        {
            get => this.angleRight;
            private set => this.angleRight = value;
        }

        public string BacksightPoint
        {
            get => this.backSightPoint;
            private set => this.backSightPoint = value;
        }

        public string Description
        {
            get => this.description;
            private set => this.description = value;
        }

        public double HeightOfRodAtTheBacksight
        {
            get => this.heightOfRodAtTheBacksight;
            private set => this.heightOfRodAtTheBacksight = value;
        }

        public string OccupiedPoint
        {
            get => this.occupiedPoint;
            private set => this.occupiedPoint = value;
        }

        public double SlopeDistance
        {
            get => this.slopeDistance;
            private set => this.slopeDistance = value;
        }
        
        public double ZenithAngle
        {
            get => this.zenithAngle;
            private set => this.zenithAngle = value;
        }
        
        /// <summary>
        /// Returns null for null or empty input or when no lookup can be built. Any other input
        /// yields a record, possibly with every field unset.
        /// </summary>
        public static RepeatBacksight Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var keyValuePairs = Conversion.GetFieldHeaders(value);
            if (keyValuePairs == null)
            {
                return null;
            }

            var record = new RepeatBacksight();
            // Point names are kept as raw text with no trimming or checking, so an empty value in
            // the lookup becomes an empty name rather than null.
            if (keyValuePairs.TryGetValue(HeaderParser.OP, out var code1))
            {
                record.OccupiedPoint = code1;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.BS, out var code2))
            {
                record.BacksightPoint = code2;
            }

            // Numbers are read with NumberStyles.Any and the invariant culture, so a point is the
            // decimal mark and commas are treated as group separators.
            if (keyValuePairs.TryGetValue(HeaderParser.ANGLE_RIGHT, out var code3) &&
                double.TryParse(code3, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value8))
            {
                record.AngleRight = value8;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.HEIGHT_OF_ROD_AT_BS, out var code4) &&
                double.TryParse(code4, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value10))
            {
                record.HeightOfRodAtTheBacksight = value10;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.SLOPE_DISTANCE, out var code5) &&
                double.TryParse(code5, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value12))
            {
                record.SlopeDistance = value12;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.ZENITH_ANGLE, out var code6) &&
                double.TryParse(code6, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value14))
            {
                record.ZenithAngle = value14;
            }

            // The description comes from the SURVEY_CODE entry; when that entry is missing, the
            // record is returned with Description left null.
            if (!keyValuePairs.TryGetValue(HeaderParser.SURVEY_CODE, out var code7))
            {
                return record;
            }

            record.Description = code7;
            return record;
        }
    }
}
