/*
 * Reads instrument and rod heights from one record text. Parse gets keyword pairs from
 * Conversion.GetFieldHeaders and converts each height with the invariant culture. Heights that are
 * absent or fail to parse keep the NaN set by the constructor.
 */
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class LineOfSightRecord
    {
        public double HeightOfInstrument { get; private set; }

        public double HeightOfRod { get; private set; }

        /// <summary>
        /// Returns null for null or empty text, or when GetFieldHeaders yields null.
        /// </summary>
        public static LineOfSightRecord Parse(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var headerValues = Conversion.GetFieldHeaders(value);
                if (headerValues != null)
                {
                    var instance = new LineOfSightRecord();
                    if (headerValues.TryGetValue(GsiKeyword.HeightOfInstrument, out string strValue))
                    {
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.HeightOfInstrument = parsed; };
                    }
                    if (headerValues.TryGetValue(GsiKeyword.HeightOfRod, out strValue))
                    {
                        // A rod height written " 1.500 " parses to 1.5, because surrounding white
                        // space is allowed.
                        if (double.TryParse(strValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out double parsed)) { instance.HeightOfRod = parsed; };
                    }
                    return instance;
                }
            }
            return null;
        }

        public LineOfSightRecord()
        {
            this.HeightOfInstrument = double.NaN;
            this.HeightOfRod = double.NaN;
        }
    }
}
