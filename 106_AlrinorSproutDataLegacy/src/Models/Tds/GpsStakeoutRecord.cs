using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Contains the contents of a Tds GpsStakeout record.
    /// </summary>
    internal sealed class GpsStakeoutRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GpsStakeoutRecord"/> class.
        /// </summary>
        public GpsStakeoutRecord()
        {
            // NaN marks a coordinate that was absent or unreadable. A point can therefore carry a
            // name with only some of its coordinates set. Test each coordinate with double.IsNaN,
            // since comparisons with NaN are always false.
            Easting = double.NaN;
            Elevation = double.NaN;
            Northing = double.NaN;
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the easting.
        /// </summary>        
        public double Easting
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the elevation.
        /// </summary>
        public double Elevation
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the northing.
        /// </summary>        
        public double Northing
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the point name.
        /// </summary>
        public string PointName
        {
            get;
            private set;
        }

        /// <summary>
        /// Parses the <see cref="GpsStakeoutRecord"/> value.
        /// </summary>
        /// <param name="value">The <see cref="GpsStakeoutRecord"/> string value.</param>
        /// <returns>The <see cref="GpsStakeoutRecord"/> instance.</returns>
        public static GpsStakeoutRecord Parse(string value)
        {
            var fields = default(Dictionary<string, string>);

            var result = default(GpsStakeoutRecord);

            // Null or empty input returns null, so callers must tell "no record" apart from a
            // record with no coordinates.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // Any non-null field lookup yields a record, even if none of its headers match. A null
            // lookup returns null.
            if ((fields = Conversion.GetFieldHeaders(value)) != null)
            {
                result = new GpsStakeoutRecord();

                // Description and PointName stay null when their headers are missing. Present
                // values are stored exactly as given.
                if (fields.TryGetValue(FieldHeader.Description, out var svalue) == true)
                {
                    result.Description = svalue;
                }

                if (fields.TryGetValue(FieldHeader.PointName, out svalue) == true)
                {
                    result.PointName = svalue;
                }

                if (fields.TryGetValue(FieldHeader.Easting, out svalue) == true)
                {
                    // Parsing is culture-independent, so "512345.678" reads as 512345.678 on every
                    // machine. A value that fails to parse keeps NaN rather than becoming zero,
                    // which would be a real coordinate.
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.Easting = dvalue;
                    }
                }

                if (fields.TryGetValue(FieldHeader.Northing, out svalue) == true)
                {
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.Northing = dvalue;
                    }
                }

                if (fields.TryGetValue(FieldHeader.Elevation, out svalue) == true)
                {
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.Elevation = dvalue;
                    }
                }
            }

            return result;
        }
    }
}
