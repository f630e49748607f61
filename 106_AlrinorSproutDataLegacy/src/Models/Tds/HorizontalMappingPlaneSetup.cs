using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Represents the header of a horizontal mapping plane setup block.
    /// </summary>
    internal sealed class HorizontalMappingPlaneSetup
    {
        /// <summary>Gets the 'CoordinateSystem' value.</summary>
        public string CoordinateSystem { get; private set; }
        /// <summary>Gets the 'CustomFileName' value.</summary>
        public string CustomFileName { get; private set; }
        /// <summary>Gets the 'Datum' value.</summary>
        public string Datum { get; private set; }
        /// <summary>Gets the 'Hemisphere' value.</summary>
        public string Hemisphere { get; private set; }
        /// <summary>Gets the 'Method' value.</summary>
        public string Method { get; private set; }
        /// <summary>Gets the 'Zone' value.</summary>
        public string Zone { get; private set; }
        /// <summary>
        /// Parses the given value to a <see cref="HorizontalMappingPlaneSetup"/>.
        /// </summary>
        /// <param name="value">The value to parse; <c>null</c> or empty yields <c>null</c>.</param>
        public static HorizontalMappingPlaneSetup Parse(string value)
        {
            // A null or empty input returns null instead of throwing, so callers must check the
            // result before reading any field.
            if (string.IsNullOrEmpty(value)) return default(HorizontalMappingPlaneSetup);
            Dictionary<string,string> headers = Conversion.GetFieldHeaders(value);
            // An unusable header set also yields null, which keeps this case the same as empty
            // input for callers.
            if (null == headers)
            {
                return null;
            }

            // Every field starts as null and is set only when its token is present, so a missing
            // header leaves that property null.
            HorizontalMappingPlaneSetup result = new HorizontalMappingPlaneSetup();
            string temp;
            // Values are copied exactly as stored, with no trimming or validation, so an empty
            // header value stays an empty string.
            if (headers.TryGetValue(Tokens.CoordinateSystem, out temp))
            {
                result.CoordinateSystem = temp;
            }
            if (headers.TryGetValue(Tokens.Datum, out string temp2))
            {
                result.Datum = temp2;
            }
            if (headers.TryGetValue(Tokens.Hemisphere, out string temp3))
            {
                result.Hemisphere = temp3;
            }
            if (headers.TryGetValue(Tokens.Method, out string temp4))
            {
                result.Method = temp4;
            }
            if (headers.TryGetValue(Tokens.CustomFileName, out string temp5))
            {
                result.CustomFileName = temp5;
            }
            if (headers.TryGetValue(Tokens.Zone, out string temp6))
            {
                result.Zone = temp6;
            }
            return result;
        }
    }
}
