/*
 * Lets the tolerance tests of MathPrecision be called as extension methods on a double. Each
 * method passes its arguments through unchanged. Only the NaN-aware decimal-places test adds a
 * check of its own.
 */
using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// The <see cref="MathPrecision"/> tests called on a value.
    /// </summary>
    public static class PrecisionExtensions
    {
        /// <summary>
        /// Without a maximumError argument, the tolerance is whatever the two-argument
        /// MathPrecision overload applies.
        /// </summary>
        public static bool AlmostEqual(this double value, double other)
        {
            return MathPrecision.AlmostEqual(value, other);
        }

        public static bool AlmostEqual(this double value, double other, double maximumError)
        {
            return MathPrecision.AlmostEqual(value, other, maximumError);
        }

        public static bool AlmostEqualNaNAware(this double value, double other)
        {
            return MathPrecision.AlmostEqualNaNAware(value, other);
        }

        public static bool AlmostEqualNaNAware(this double value, double other, double maximumError)
        {
            return MathPrecision.AlmostEqualNaNAware(value, other, maximumError);
        }

        /// <summary>
        /// Two NaN values are equal; otherwise as <see cref="AlmostEqualInDecimalPlaces"/>.
        /// </summary>
        public static bool AlmostEqualInDecimalPlacesNaNAware(this double value, double other, int decimalPlaces)
        {
            // The || short-circuits, so the decimal-places test runs only when at least one side
            // is not NaN. A single NaN against a number is still left to that test.
            return (double.IsNaN(value) && double.IsNaN(other)) || MathPrecision.AlmostEqualInDecimalPlaces(value, other, decimalPlaces);
        }

        public static bool AlmostEqualInDecimalPlaces(this double value, double other, int decimalPlaces)
        {
            return MathPrecision.AlmostEqualInDecimalPlaces(value, other, decimalPlaces);
        }

        public static bool AlmostZero(this double value)
        {
            return MathPrecision.AlmostZero(value);
        }

        /// <summary>
        /// These are the hash counterparts of the decimal-places and tolerance tests above. Both
        /// hashes are computed in MathPrecision.
        /// </summary>
        public static int GetHashCodeInDecimalPlaces(this double value, int decimalPlaces)
        {
            return MathPrecision.GetHashCodeInDecimalPlaces(value, decimalPlaces);
        }

        public static int GetHashCodeWithError(this double value)
        {
            return MathPrecision.GetHashCodeWithError(value);
        }
    }
}
