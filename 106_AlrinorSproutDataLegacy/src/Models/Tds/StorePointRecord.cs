/*
 * Turns one line of text into a point record holding a point number, a description and easting,
 * northing and elevation values. Parse fetches the line's fields keyed by GsiKeyword, copies the
 * text fields as they are and converts the coordinate fields to numbers.
 */
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class StorePointRecord
    {
        public string Description { get; private set; }

        /// <summary>
        /// NaN marks a coordinate that was absent or unparsable, so callers can tell it apart from
        /// a real zero.
        /// </summary>
        public double Easting { get; private set; } = double.NaN;

        public double Elevation { get; private set; } = double.NaN;

        public double Northing { get; private set; } = double.NaN;

        public string PointNumber { get; private set; }


        public static StorePointRecord Parse(string value)
        {
            // Null or empty input gives null rather than an empty record.
            if (string.IsNullOrEmpty(value)) return null;

            var fields = Conversion.GetFieldHeaders(value);
            if (fields == null) return null;

            var record = new StorePointRecord();
            if (fields.TryGetValue(GsiKeyword.PointName, out var pointNumber)) record.PointNumber = pointNumber;

            if (fields.TryGetValue(GsiKeyword.Description, out var description)) record.Description = description;

            // InvariantCulture reads "1234.5" the same way on every machine locale; a failed parse
            // leaves the NaN default.
            if (fields.TryGetValue(GsiKeyword.Easting, out var easting) &&
                double.TryParse(easting, NumberStyles.Any, CultureInfo.InvariantCulture, out var value1))
                record.Easting = value1;

            if (fields.TryGetValue(GsiKeyword.Northing, out var northing) &&
                double.TryParse(northing, NumberStyles.Any, CultureInfo.InvariantCulture, out var value2))
                record.Northing = value2;

            if (fields.TryGetValue(GsiKeyword.Elevation, out var elevation) &&
                double.TryParse(elevation, NumberStyles.Any, CultureInfo.InvariantCulture, out var value3))
                record.Elevation = value3;

            return record;
        }
    }
}
