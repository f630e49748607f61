using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Contains the contents of a Tds Ellipsoid record.
    /// </summary>
    internal sealed class EllipsoidRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EllipsoidRecord"/> class.
        /// </summary>
        public EllipsoidRecord()
        {
            // NaN marks a parameter that was absent or unreadable. Check it with double.IsNaN
            // before using it in any geodetic calculation, because every arithmetic result
            // involving NaN is also NaN.
            InverseFlattening = double.NaN;
            SemiMajorRadius = double.NaN;
        }

        /// <summary>
        /// Gets the ellipse name.
        /// </summary>
        public string EllipseName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the inverse flattening.
        /// </summary>
        public double InverseFlattening
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the semi major radius.
        /// </summary>
        public double SemiMajorRadius
        {
            get;
            private set;
        }

        /// <summary>
        /// Parses the <see cref="EllipsoidRecord"/> value.
        /// </summary>
        /// <param name="value">The <see cref="EllipsoidRecord"/> string value.</param>
        /// <returns>The <see cref="EllipsoidRecord"/> instance.</returns>
        public static EllipsoidRecord Parse(string value)
        {
            var fields = default(Dictionary<string, string>);

            var result = default(EllipsoidRecord);

            // Null or empty input gives null, not a record with NaN fields.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // A null field lookup leaves the result null. Any other lookup result produces a
            // record, even when it holds no recognised headers.
            if ((fields = Conversion.GetFieldHeaders(value)) != null)
            {
                result = new EllipsoidRecord();

                if (fields.TryGetValue(FieldHeader.EllipsoidIdentifier, out var svalue) == true)
                {
                    result.EllipseName = svalue;
                }

                // The invariant culture keeps "6378137.0" reading as 6378137 on machines whose
                // decimal separator is a comma. A value that fails to parse keeps its NaN default.
                if (fields.TryGetValue(FieldHeader.SemiMajorRadius, out svalue) == true)
                {
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.SemiMajorRadius = dvalue;
                    }
                }

                if (fields.TryGetValue(FieldHeader.EccentricitySquared, out svalue) == true)
                {
                    if (double.TryParse(svalue, NumberStyles.Any, CultureInfo.InvariantCulture, out var dvalue) == true)
                    {
                        result.InverseFlattening = 1.0 / (1.0 - System.Math.Sqrt(1.0 - dvalue));
                    }
                }
            }

            return result;
        }
    }
}
