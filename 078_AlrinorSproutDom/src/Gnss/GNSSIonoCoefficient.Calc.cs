using System;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;



namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// An immutable value type, so copies never share state.
    /// </summary>
    [Serializable]
    public struct GNSSIonoCoefficient : IEquatable<GNSSIonoCoefficient>
    {
        public readonly double Coefficient;

        public readonly double CoefficientRms;

        public readonly int Degree;

        public readonly int Order;

        /// <summary>
        /// Tests for object equality.
        /// </summary>
        /// <param name="other">another GNSSIonoCoefficient</param>
        /// <returns>true, iff this object and the other are equal</returns>
        public bool Equals(GNSSIonoCoefficient other)
        {
            // Degree and Order must match exactly; Coefficient and CoefficientRms need only agree
            // to 12 decimal places, with NaN handled by the comparison helper.
            return (Degree == other.Degree &&
            Order == other.Order &&
            Alrinor.Sprout.Math.MathPrecision.AlmostEqualInDecimalPlacesNaNAware(Coefficient, other.Coefficient, 12) &&
            Alrinor.Sprout.Math.MathPrecision.AlmostEqualInDecimalPlacesNaNAware(CoefficientRms, other.CoefficientRms, 12));
        }

        /// <summary>
        /// Tests for object equality.
        /// </summary>
        /// <param name="obj">another object</param>
        /// <returns>true, iff obj is a GNSSIonoCoefficient and equal to this object</returns>
        public override bool Equals(object obj)
        {
            // A boxed value of any other type, or null, is never equal.
            return obj is GNSSIonoCoefficient ?
                Equals((GNSSIonoCoefficient)obj) : false;
        }

        /// <summary>
        /// Computes the object hash code.
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // Degree and Order enter the hash exactly, while both doubles are hashed through the
            // same 12-decimal-place rounding that Equals compares with. This keeps equal
            // coefficients in the same hash bucket.
            return Degree.GetHashCode() +
            17 * Order.GetHashCode() +
            23 * Alrinor.Sprout.Math.MathPrecision.GetHashCodeInDecimalPlaces(Coefficient, 12) +
            31 * Alrinor.Sprout.Math.MathPrecision.GetHashCodeInDecimalPlaces(CoefficientRms, 12);
        }

        public GNSSIonoCoefficient(double coefficient, double coefficientRms, int degree, int order)
        {
            Coefficient = coefficient;
            CoefficientRms = coefficientRms;
            Degree = degree;
            Order = order;
        }
    }
}
