/*
 * Turns one bench level traverse record's text into an object holding its description, foresight
 * point, slope distance and zenith. Parse passes the text to Conversion.GetFieldHeaders and reads
 * each value by its FieldHeader key. It copies each value found into a new instance through
 * private setters, so the values cannot change once Parse returns.
 */
using System.Linq;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// This class is designed for Bench level traverse FIELD in CLC file.
    /// </summary>
    sealed class BenchLevelTraverse
    {
        #region Private field
        private string description;
        private string foresightPoint;
        private double slopeDistance;
        private double zenith;
        #endregion

        #region Constructor
        /// <summary>
        /// Numbers start as NaN, so a field that is absent or fails to parse reads as NaN rather
        /// than 0. The string fields stay null in the same case.
        /// </summary>
        public BenchLevelTraverse()
        {
            slopeDistance = double.NaN;
            zenith = double.NaN;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Level description in CLC file
        /// </summary>
        public string Description { get { return description; } private set { description = value; } }

        /// <summary>
        /// Foresight Point Number
        /// </summary>
        public string ForesightPoint { get { return foresightPoint; } private set { foresightPoint = value; } }

        /// <summary>
        /// Slope Distance
        /// </summary>
        public double SlopeDistance { get { return slopeDistance; } private set { slopeDistance = value; } }

        /// <summary>
        /// Zenith
        /// </summary>
        public double Zenith { get { return zenith; } private set { zenith = value; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Implement parse for BenchLevelTraverse
        /// </summary>
        /// <param name="value">Data Text</param>
        /// <returns>Bench level traverse class</returns>
        public static BenchLevelTraverse Parse(string value)
        {
            // Null or empty text, or a null result from GetFieldHeaders, yields null rather than
            // an empty object. Any other input yields an instance, even if none of the four fields
            // is found.
            if (string.IsNullOrEmpty(value)) return null;

            var fields = Conversion.GetFieldHeaders(value);
            if (fields == null) return null;

            var result = new BenchLevelTraverse();

            string strLevelDes;
            if (fields.TryGetValue(FieldHeader.Description, out strLevelDes))
            {
                result.Description = strLevelDes;
            }

            string foresightPt;
            if (fields.TryGetValue(FieldHeader.PointName, out foresightPt))
            {
                result.ForesightPoint = foresightPt;
            }

            string slopDis;
            if (fields.TryGetValue(FieldHeader.SlopeDistance, out slopDis))
            {
                double tempResult;
                // Parsing uses the invariant culture with NumberStyles.Any, so "1,234.5" reads as
                // 1234.5 whatever the machine's locale. On failure TryParse returns false, nothing
                // is thrown, and SlopeDistance keeps its NaN default.
                if (double.TryParse(slopDis, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tempResult))
                {
                    result.SlopeDistance = tempResult;
                }
            }

            string zenithAngle;
            if (fields.TryGetValue(FieldHeader.Zenith, out zenithAngle))
            {
                double tempResult;
                if (double.TryParse(zenithAngle, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out tempResult))
                {
                    result.Zenith = tempResult;
                }
            }

            return result;
        }
        #endregion
    }
}
