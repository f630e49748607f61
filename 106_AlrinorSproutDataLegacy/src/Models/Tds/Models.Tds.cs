using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Resprents the data contained in RepeatForesight record.
    /// </summary>
    internal sealed class RepeatForesight
    {
        /// <summary>
        /// Parses the specified RepeatForesight line.
        /// </summary>
        /// <returns>The RepeatForesight object.</returns>
        /// <param name="value">RepeatForesight line.</param>
        public static RepeatForesight Parse(string value)
        {
            // Null or empty input returns null instead of throwing, so callers must check the
            // result before use.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            Dictionary<string, string> headerValues = Conversion.GetFieldHeaders(value);

            // A line whose fields cannot be split into headers gives no record at all, not an
            // empty one.
            if (headerValues == null)
            {
                return null;
            }

            // Fields may appear in any order and any of them may be absent; each is looked up by
            // its two-letter key independently.
            var result = new RepeatForesight();

            // Parses the data fields.

            string data;

            // Text fields are copied as found; a missing key leaves the property null. If a key
            // appears more than once, the dictionary holds whichever value it kept and only that
            // one is used.
            if (headerValues.TryGetValue("OP", out data))
            {
                result.OccupiedPoint = data;
            }

            if (headerValues.TryGetValue("FP", out data))
            {
                result.ForesightPoint = data;
            }

            if (headerValues.TryGetValue("HR", out data))
            {
                double height;

                // NumberStyles.Any with the invariant culture accepts a period as the decimal
                // point, thousands separators, signs, exponents and currency symbols whatever the
                // machine's locale; for example "1,234.5" parses as 1234.5. A value that still
                // fails to parse is skipped silently and the property keeps NaN.
                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out height))
                {
                    result.HeightOfRodAtTheForesight = height;
                }
            }

            if (headerValues.TryGetValue("AR", out data))
            {
                double angle;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out angle))
                {
                    result.AngleRight = angle;
                }
            }

            if (headerValues.TryGetValue("ZA", out data))
            {
                double angle;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out angle))
                {
                    result.ZenithAngle = angle;
                }
            }

            if (headerValues.TryGetValue("SD", out data))
            {
                double slopeDistance;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out slopeDistance))
                {
                    result.SlopeDistance = slopeDistance;
                }
            }

            if (headerValues.TryGetValue("DE", out data))
            {
                // The note is kept as raw text without any numeric parsing.
                result.Description = data;
            }

            return result;
        }

        /// <summary>
        /// Gets the angle right.
        /// </summary>
        /// <value>The angle right.</value>
        public double AngleRight { get; private set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the foresight point.
        /// </summary>
        /// <value>The foresight point.</value>
        public string ForesightPoint { get; private set; }

        /// <summary>
        /// Gets the height of the rod at the foresight.
        /// </summary>
        /// <value>The height of the rod at the foresight.</value>
        public double HeightOfRodAtTheForesight { get; private set; }

        /// <summary>
        /// Gets the occupied point.
        /// </summary>
        /// <value>The occupied point.</value>
        public string OccupiedPoint { get; private set; }

        /// <summary>
        /// Gets the slop distance.
        /// </summary>
        /// <value>The slop distance.</value>
        public double SlopeDistance { get; private set; }

        /// <summary>
        /// Gets the zenith angle.
        /// </summary>
        /// <value>The zenith angle.</value>
        public double ZenithAngle { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepeatForesight"/> class.
        /// </summary>
        public RepeatForesight() : base()
        {
            // NaN, not 0, marks an angle or distance that was missing or failed to parse, so
            // callers can tell an absent reading from a real zero; test with double.IsNaN, since
            // NaN never equals itself.
            this.AngleRight = double.NaN;

            this.HeightOfRodAtTheForesight = double.NaN;

            this.SlopeDistance = double.NaN;

            this.ZenithAngle = double.NaN;
        }
    }

    /// <summary>
    /// Represents the data contained in Resection record.
    /// </summary>
    internal sealed class ResectionRecord
    {
        /// <summary>
        /// Parses the specified Resection line.
        /// </summary>
        /// <param name="value">Resection line.</param>
        /// <returns>The Resection record.</returns>
        public static ResectionRecord Parse(string value)
        {
            // Null or empty input returns null, matching the other record parsers.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            Dictionary<string, string> headerValues = Conversion.GetFieldHeaders(value);

            // If the line cannot be split into header fields, no record is produced.
            if (headerValues == null)
            {
                return null;
            }

            var result = new ResectionRecord();

            // Parses the data fields.

            string data;

            if (headerValues.TryGetValue("PT", out data))
            {
                result.PointNumber = data;
            }

            // HR here fills the circle reading, not a rod height as it does in RepeatForesight.
            if (headerValues.TryGetValue("HR", out data))
            {
                double circularReading;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out circularReading))
                {
                    result.CircularReading = circularReading;
                }
            }

            if (headerValues.TryGetValue("SD", out data))
            {
                double slopeDistance;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out slopeDistance))
                {
                    result.SlopeDistance = slopeDistance;
                }
            }

            if (headerValues.TryGetValue("ZA", out data))
            {
                double angle;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out angle))
                {
                    result.Zenith = angle;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the circular reading.
        /// </summary>
        /// <value>The circular reading.</value>
        public double CircularReading { get; private set; }

        /// <summary>
        /// Gets the point number.
        /// </summary>
        /// <value>The point number.</value>
        public string PointNumber { get; private set; }

        /// <summary>
        /// Gets the slope distance.
        /// </summary>
        /// <value>The slope distance.</value>
        public double SlopeDistance { get; private set; }

        /// <summary>
        /// Gets the zenith angle.
        /// </summary>
        /// <value>The zenith angle.</value>
        public double Zenith { get; private set; }

        public ResectionRecord() : base()
        {
            // Numeric fields start as NaN so a missing or unreadable value stays undefined rather
            // than reading as zero.
            this.CircularReading = double.NaN;

            this.SlopeDistance = double.NaN;

            this.Zenith = double.NaN;
        }
    }

    /// <summary>
    /// Represents the data contained in Deltas record.
    /// </summary>
    internal sealed class DeltasRecord
    {
        /// <summary>
        /// Parses the specified Deltas line.
        /// </summary>
        /// <param name="value">Deltas line.</param>
        /// <returns>The Deltas record.</returns>
        public static DeltasRecord Parse(string value)
        {
            // Null or empty input returns null rather than a record full of NaN.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            Dictionary<string, string> headerValues = Conversion.GetFieldHeaders(value);

            // A line the header splitter rejects yields null, not an empty record.
            if (headerValues == null)
            {
                return null;
            }

            var result = new DeltasRecord();

            // Parses the data fields.

            string data;

            if (headerValues.TryGetValue("DN", out data))
            {
                double delta;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out delta))
                {
                    result.DeltaNorthing = delta;
                }
            }

            // In this record DE is a delta easting parsed as a number, while in RepeatForesight
            // the same key is kept as free text; the meaning of a key depends on the record type.
            if (headerValues.TryGetValue("DE", out data))
            {
                double delta;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out delta))
                {
                    result.DeltaEasting = delta;
                }
            }

            if (headerValues.TryGetValue("DZ", out data))
            {
                double delta;

                if (double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out delta))
                {
                    result.DeltaElevation = delta;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the delta easting.
        /// </summary>
        /// <value>The delta easting.</value>
        public double DeltaEasting { get; private set; }

        /// <summary>
        /// Gets the delta elevation.
        /// </summary>
        /// <value>The delta elevation.</value>
        public double DeltaElevation { get; private set; }

        /// <summary>
        /// Gets the delta northing.
        /// </summary>
        /// <value>The delta northing.</value>
        public double DeltaNorthing { get; private set; }

        public DeltasRecord() : base()
        {
            // Each delta starts as NaN; a record with no DN, DE or DZ field keeps NaN there, which
            // is distinct from a measured zero shift.
            this.DeltaEasting = double.NaN;

            this.DeltaElevation = double.NaN;

            this.DeltaNorthing = double.NaN;
        }
    }
}
