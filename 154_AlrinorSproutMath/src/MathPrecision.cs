using System;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// Tolerant comparison of floating point values. The plain forms compare with an absolute
    /// <see cref="DefaultEpsilon"/>; the NaN-aware forms also count two NaN values as equal.
    /// </summary>
    public static class MathPrecision
    {
        /// <summary>Absolute tolerance used where no tolerance is given.</summary>
        public const double DefaultEpsilon = 1e-10;

        /// <summary>Angular tolerance in radians.</summary>
        public const double AngularEpsilonTolerance = 1e-10;

        /// <summary>Relative precision of a single: 2^-24.</summary>
        public const double SingleMachinePrecision = 5.9604644775390625E-08;

        /// <summary>A quarter turn in radians.</summary>
        public const double HalfPiAngle = System.Math.PI / 2.0;

        /// <summary>A quarter turn in degrees.</summary>
        public const double RightAngleDegree = 90.0;

        private static readonly int DefaultDecimalPlaces = GetDecimalPlacesForHashCode(DefaultEpsilon);

        public static bool AlmostEqual(double a, double b)
        {
            return AlmostEqual(a, b, DefaultEpsilon);
        }

        /// <summary>
        /// True when |a - b| is at most <paramref name="maximumError"/>. NaN is equal to nothing;
        /// equal infinities are equal.
        /// </summary>
        public static bool AlmostEqual(double a, double b, double maximumError)
        {
            if (a == b)
            {
                return true;
            }

            return System.Math.Abs(a - b) <= maximumError;
        }

        public static bool AlmostEqual(float a, float b)
        {
            return AlmostEqual(a, b, SingleMachinePrecision * System.Math.Max(1.0, System.Math.Max(System.Math.Abs(a), System.Math.Abs(b))));
        }

        public static bool AlmostEqualNaNAware(double a, double b)
        {
            return AlmostEqualNaNAware(a, b, DefaultEpsilon);
        }

        public static bool AlmostEqualNaNAware(double a, double b, double maximumError)
        {
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                return double.IsNaN(a) && double.IsNaN(b);
            }

            return AlmostEqual(a, b, maximumError);
        }

        public static bool AlmostEqualNaNAware(float a, float b)
        {
            if (float.IsNaN(a) || float.IsNaN(b))
            {
                return float.IsNaN(a) && float.IsNaN(b);
            }

            return AlmostEqual(a, b);
        }

        /// <summary>
        /// True when both values round to the same number at <paramref name="decimalPlaces"/>
        /// decimals, within half a unit of that decimal place.
        /// </summary>
        public static bool AlmostEqualInDecimalPlaces(double a, double b, int decimalPlaces)
        {
            return AlmostEqual(a, b, 0.5 * System.Math.Pow(10, -decimalPlaces));
        }

        public static bool AlmostEqualInDecimalPlacesNaNAware(double a, double b, int decimalPlaces)
        {
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                return double.IsNaN(a) && double.IsNaN(b);
            }

            return AlmostEqualInDecimalPlaces(a, b, decimalPlaces);
        }

        public static bool AlmostZero(double value)
        {
            return AlmostZero(value, DefaultEpsilon);
        }

        public static bool AlmostZero(double value, double maximumError)
        {
            return System.Math.Abs(value) <= maximumError;
        }

        /// <summary>Exact test against zero.</summary>
        public static bool IsZero(double value)
        {
            return value == 0.0;
        }

        /// <summary>
        /// The distance from <paramref name="value"/> to the next larger double, the machine
        /// epsilon scaled to the value's magnitude.
        /// </summary>
        public static double EpsilonOf(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.NaN;
            }

            long bits = BitConverter.DoubleToInt64Bits(value);
            if (value == 0.0)
            {
                return double.Epsilon;
            }

            // Stepping one unit in the last place away from zero and back gives the spacing.
            long next = bits + (value > 0 ? 1 : -1);
            return System.Math.Abs(BitConverter.Int64BitsToDouble(next) - value);
        }

        /// <summary>Number of decimal places that an epsilon resolves, e.g. 1e-3 gives 3.</summary>
        public static int GetDecimalPlacesForHashCode(double epsilon)
        {
            return (int)System.Math.Max(0, System.Math.Floor(-System.Math.Log10(epsilon)));
        }

        /// <summary>Hash code of the value rounded to <paramref name="decimalPlaces"/> decimals.</summary>
        public static int GetHashCodeInDecimalPlaces(double value, int decimalPlaces)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.GetHashCode();
            }

            // +0.0 and -0.0 share a hash.
            double rounded = System.Math.Round(value, System.Math.Max(0, System.Math.Min(15, decimalPlaces)));
            return (rounded == 0.0 ? 0.0 : rounded).GetHashCode();
        }

        /// <summary>Hash code consistent with <see cref="AlmostEqual(double,double)"/> in most cases.</summary>
        public static int GetHashCodeWithError(double value)
        {
            return GetHashCodeInDecimalPlaces(value, DefaultDecimalPlaces);
        }

        public static double Max(double a, double b, double c)
        {
            return System.Math.Max(a, System.Math.Max(b, c));
        }

        public static double Min(double a, double b, double c)
        {
            return System.Math.Min(a, System.Math.Min(b, c));
        }
    }
}
