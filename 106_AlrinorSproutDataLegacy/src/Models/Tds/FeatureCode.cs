/*
 * Pairs a point name with a feature code name, both read from one record text through
 * Conversion.GetFieldHeaders.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class FeatureCode
    {
        public string FeatureCodeName { get; private set; }

        public string PointName { get; private set; }

        /// <summary>
        /// Null input, empty input or a null header set give null. Any other input gives an
        /// instance, and each of its two strings is null where its keyword was missing.
        /// </summary>
        public static FeatureCode Parse(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var headerValues = Conversion.GetFieldHeaders(value);
                if (headerValues != null)
                {
                    var instance = new FeatureCode();
                    if (headerValues.TryGetValue(GsiKeyword.PointName, out string strValue)) { instance.PointName = strValue; }
                    if (headerValues.TryGetValue(GsiKeyword.FeatureCodeName, out strValue)) { instance.FeatureCodeName = strValue; }
                    return instance;
                }
            }
            return null;
        }

        public FeatureCode() { }
    }
}
