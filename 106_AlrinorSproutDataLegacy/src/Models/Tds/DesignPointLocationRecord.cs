/*
 * Parses one record into a design point's name, description, easting, northing and elevation. The
 * field pairs come from Conversion.GetFieldHeaders. Strings are copied unchanged, and coordinates
 * are parsed with the invariant culture, so a comma is read as a thousands separator and not as a
 * decimal point.
 */
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class DesignPointLocationRecord
    {
        public string Description { get; private set; }

        public double Easting { get; private set; }

        public double Elevation { get; private set; }

        public double Northing { get; private set; }

        public string PointName { get; private set; }

        /// <summary>
        /// Yields null only for null or empty input or a null header set. A record with none of the
        /// expected keywords still yields an instance, with null strings and NaN coordinates.
        /// </summary>
        public static DesignPointLocationRecord Parse(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var headerValues = Conversion.GetFieldHeaders(value);
                if (headerValues != null)
                {
                    var instance = new DesignPointLocationRecord();
                    if (headerValues.TryGetValue(GsiKeyword.PointName, out string strValue)) { instance.PointName = strValue; }
                    if (headerValues.TryGetValue(GsiKeyword.Description, out strValue)) { instance.Description = strValue; }
                    if (headerValues.TryGetValue(GsiKeyword.Easting, out strValue))
                    {
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.Easting = parsed; };
                    }
                    if (headerValues.TryGetValue(GsiKeyword.Northing, out strValue))
                    {
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.Northing = parsed; };
                    }
                    // Under these settings an elevation written "12,5" parses to 125, not 12.5.
                    if (headerValues.TryGetValue(GsiKeyword.Elevation, out strValue))
                    {
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.Elevation = parsed; };
                    }
                    return instance;
                }
            }
            return null;
        }

        /// <summary>
        /// NaN marks each coordinate that the record lacked or that could not be parsed.
        /// </summary>
        public DesignPointLocationRecord()
        {
            this.Easting = double.NaN;
            this.Elevation = double.NaN;
            this.Northing = double.NaN;
        }
    }
}
