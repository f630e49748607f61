/*
 * Turns one off centre shot record string into an object holding its angles, distances and
 * offsets. Parse uses Conversion.GetFieldHeaders to build a lookup keyed by HeaderParser names. It
 * then copies each value it can read as a number into the matching property. Any field that is
 * absent or unreadable stays NaN, so callers must test with double.IsNaN rather than compare
 * against zero. The setters are private, so Parse is the only place that fills a record.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Encapsulates data stored in an off centre shot record.
    /// </summary>
    internal sealed class OffCenterShotRecord
    {
        /// <summary>
        /// Every numeric field starts as NaN, which marks a value the record did not supply; a
        /// default of 0 could not be told apart from a real zero reading.
        /// </summary>
        private double angleRight = double.NaN;

        private double horizontalDistance = double.NaN;

        private double leftRightOffset = double.NaN;

        private double offsetLength = double.NaN;

        private double slopeDistance = double.NaN;

        private double verticalDistance = double.NaN;
        
        private double zenith = double.NaN;

        public double AngleRight
        {
            get => this.angleRight;
            private set => this.angleRight = value;
        }

        public double HorizontalDistance
        {
            get => this.horizontalDistance;
            private set => this.horizontalDistance = value;
        }

        public double LeftRightOffset
        {
            get => this.leftRightOffset;
            private set => this.leftRightOffset = value;
        }

        public double OffsetLength
        {
            get => this.offsetLength;
            private set => this.offsetLength = value;
        }

        public double SlopeDistance
        {
            get => this.slopeDistance;
            private set => this.slopeDistance = value;
        }
        
        public double VerticalDistance
        {
            get => this.verticalDistance;
            private set => this.verticalDistance = value;
        }

        public double Zenith
        {
            get => this.zenith;
            private set => this.zenith = value;
        }

        /// <summary>
        /// Returns null for null or empty input and when the header lookup cannot be built.
        /// Otherwise it returns a record, even one whose fields are all NaN, and a badly formed
        /// number never throws here.
        /// </summary>
        public static OffCenterShotRecord Parse(string value)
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

            var record = new OffCenterShotRecord();
            // NumberStyles.Any with the invariant culture accepts signs, exponents, spaces and
            // commas as group separators. So "1,234.5" gives 1234.5, and a comma used as a decimal
            // mark, as in "12,5", gives 125 rather than 12.5.
            if (keyValuePairs.TryGetValue(HeaderParser.ANGLE_RIGHT, out var code1) &&
                double.TryParse(code1, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var code0))
            {
                record.AngleRight = code0;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.ZENITH_ANGLE, out var code4) &&
                double.TryParse(code4, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value7))
            {
                record.Zenith = value7;
            }
            
            if (keyValuePairs.TryGetValue(HeaderParser.SLOPE_DISTANCE, out var code5) &&
                double.TryParse(code5, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value9))
            {
                record.SlopeDistance = value9;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.OFFSET_LENGTH, out var code6) &&
                double.TryParse(code6, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value11))
            {
                record.OffsetLength = value11;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.HORIZONTAL_DISTANCE, out var code7) &&
                double.TryParse(code7, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value13))
            {
                record.HorizontalDistance = value13;
            }

            if (keyValuePairs.TryGetValue(HeaderParser.VERTICAL_DISTANCE, out var code8) &&
                double.TryParse(code8, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value15))
            {
                record.VerticalDistance = value15;
            }

            // This check is written the other way round from the ones above but has the same
            // effect: a missing or unreadable offset leaves NaN, and the record is returned in
            // both cases.
            if (!keyValuePairs.TryGetValue(HeaderParser.LEFT_RIGHT_OFFSET, out var code3) ||
                !double.TryParse(code3, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value6))
            {
                return record;
            }

            record.LeftRightOffset = value6;
            return record;
        }
    }
}
