/*
 * Turns one record text into a point name, a description and three numeric values: horizontal
 * distance, vertical distance and azimuth. Parse gets keyword-to-text pairs from
 * Conversion.GetFieldHeaders, copies the text fields unchanged and parses the numeric ones. Any
 * numeric field that is missing or cannot be read keeps the NaN set by the constructor.
 */
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class DefineLocationRecord
    {
        public double Azimuth { get; private set; }

        public string Description { get; private set; }

        public string PointName { get; private set; }

        public double RelativeHorizontalDistance { get; private set; }

        public double RelativeVerticalDistance { get; private set; }

        /// <summary>
        /// Returns null when value is null or empty, or when GetFieldHeaders yields null. Otherwise
        /// it returns an instance even if no keyword matched, so callers must check each field.
        /// </summary>
        public static DefineLocationRecord Parse(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var headerValues = Conversion.GetFieldHeaders(value);
                if (headerValues != null)
                {
                    var instance = new DefineLocationRecord();
                    if (headerValues.TryGetValue(GsiKeyword.PointName, out string strValue)) { instance.PointName = strValue; }
                    if (headerValues.TryGetValue(GsiKeyword.Description, out strValue)) { instance.Description = strValue; }
                    if (headerValues.TryGetValue(GsiKeyword.RelativeHorizontalDistance, out strValue))
                    {
                        // NumberStyles.Any with the invariant culture accepts forms such as "
                        // -1,234.5 " (read as -1234.5) or "1e3". A failed parse leaves the
                        // constructor's NaN in place.
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.RelativeHorizontalDistance = parsed; };
                    }
                    if (headerValues.TryGetValue(GsiKeyword.RelativeVerticalDistance, out strValue))
                    {
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.RelativeVerticalDistance = parsed; };
                    }
                    if (headerValues.TryGetValue(GsiKeyword.Azimuth, out strValue))
                    {
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.Azimuth = parsed; };
                    }
                    return instance;
                }
            }
            return null;
        }

        /// <summary>
        /// NaN instead of zero lets a caller tell a missing distance or azimuth from a real 0.
        /// </summary>
        public DefineLocationRecord()
        {
            this.Azimuth = double.NaN;
            this.RelativeHorizontalDistance = double.NaN;
            this.RelativeVerticalDistance = double.NaN;
        }
    }
}
