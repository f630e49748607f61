/*
 * Turns a block of header text into a set of horizontal transformation values: a point name, four
 * coefficients, a scale and a rotation. Parse gets a key-to-text table from
 * Conversion.GetFieldHeaders, looks up each field by its Tokens key and copies it onto a fresh
 * instance. The numeric fields start as NaN and are overwritten only when their key is present and
 * its text parses, so a missing value and a real zero stay distinguishable.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Represents the header of a local horizontal transformation coefficients block.
    /// </summary>
    internal sealed class LocalTransformingCoefficientsHorizontal
    {
        /// <summary>Gets the 'CoefficientA' value.</summary>
        public double CoefficientA { get; private set; }
        /// <summary>Gets the 'CoefficientB' value.</summary>
        public double CoefficientB { get; private set; }
        /// <summary>Gets the 'CoefficientC' value.</summary>
        public double CoefficientC { get; private set; }
        /// <summary>Gets the 'CoefficientD' value.</summary>
        public double CoefficientD { get; private set; }
        /// <summary>Gets the 'PointName' value.</summary>
        public string PointName { get; private set; }
        /// <summary>Gets the 'Rotation' value.</summary>
        public double Rotation { get; private set; }
        /// <summary>Gets the 'Scale' value.</summary>
        public double Scale { get; private set; }

        /// <summary>
        /// Initializes a new instance with all numeric values undefined.
        /// </summary>
        public LocalTransformingCoefficientsHorizontal()
        {
            // NaN marks each numeric value as not supplied; Parse depends on this because it only
            // assigns a number after a successful parse.
            CoefficientA = double.NaN;
            CoefficientB = double.NaN;
            CoefficientC = double.NaN;
            CoefficientD = double.NaN;
            Rotation = double.NaN;
            Scale = double.NaN;
        }

        /// <summary>
        /// Parses the given value to a <see cref="LocalTransformingCoefficientsHorizontal"/>.
        /// </summary>
        /// <param name="value">The value to parse; <c>null</c> or empty yields <c>null</c>.</param>
        public static LocalTransformingCoefficientsHorizontal Parse(string value)
        {
            // Null or empty input returns null before GetFieldHeaders is ever called.
            if (string.IsNullOrEmpty(value)) return default(LocalTransformingCoefficientsHorizontal);
            Dictionary<string,string> headers = Conversion.GetFieldHeaders(value);
            // A null header table also yields null, so callers get null both for empty input and
            // for text that produced no table.
            if (null == headers)
            {
                return null;
            }

            LocalTransformingCoefficientsHorizontal result = new LocalTransformingCoefficientsHorizontal();
            // The point name is copied as text without any checks, and stays null when the key is
            // absent.
            if (headers.TryGetValue(Tokens.PointName, out string temp))
            {
                result.PointName = temp;
            }
            if (headers.TryGetValue(Tokens.CoefficientA, out string temp2))
            {
                // The invariant culture makes '.' the decimal separator on any machine. With
                // NumberStyles.Any, "1,234.5" reads as 1234.5, while "abc" fails and leaves NaN.
                if (double.TryParse(temp2, NumberStyles.Any, CultureInfo.InvariantCulture, out double temp2Value))
                {
                    result.CoefficientA = temp2Value;
                }
            }
            if (headers.TryGetValue(Tokens.CoefficientB, out string temp3))
            {
                if (double.TryParse(temp3, NumberStyles.Any, CultureInfo.InvariantCulture, out double temp3Value))
                {
                    result.CoefficientB = temp3Value;
                }
            }
            if (headers.TryGetValue(Tokens.CoefficientC, out string temp4))
            {
                if (double.TryParse(temp4, NumberStyles.Any, CultureInfo.InvariantCulture, out double temp4Value))
                {
                    result.CoefficientC = temp4Value;
                }
            }
            if (headers.TryGetValue(Tokens.CoefficientD, out string temp5))
            {
                if (double.TryParse(temp5, NumberStyles.Any, CultureInfo.InvariantCulture, out double temp5Value))
                {
                    result.CoefficientD = temp5Value;
                }
            }
            // Each lookup sets its own property, so the order of these blocks does not change the
            // result.
            if (headers.TryGetValue(Tokens.Scale, out string temp6))
            {
                if (double.TryParse(temp6, NumberStyles.Any, CultureInfo.InvariantCulture, out double temp6Value))
                {
                    result.Scale = temp6Value;
                }
            }
            if (headers.TryGetValue(Tokens.Rotation, out string temp7))
            {
                if (double.TryParse(temp7, NumberStyles.Any, CultureInfo.InvariantCulture, out double temp7Value))
                {
                    result.Rotation = temp7Value;
                }
            }
            // An instance is returned even when no key matched, with every number NaN and
            // PointName null.
            return result;
        }
    }
}
