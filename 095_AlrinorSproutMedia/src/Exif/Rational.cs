using System;
using System.Globalization;

namespace Alrinor.Sprout.Media.Exif
{
    /// <summary>
    /// A fraction of two integers, as Exif stores its rational values.
    /// </summary>
    public readonly struct Rational<T> where T : struct, IConvertible
    {
        public Rational(T numerator, T denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public T Numerator { get; }

        public T Denominator { get; }

        /// <summary>
        /// The closest fraction to <paramref name="value"/> (by continued fractions) whose
        /// denominator does not exceed <paramref name="maxDenominator"/>; stops early once the
        /// fraction is within <paramref name="tolerance"/>.
        /// </summary>
        public static Rational<T> FromDouble(double value, long maxDenominator, double tolerance)
        {
            long previousNumerator = 0, numerator = 1, previousDenominator = 1, denominator = 0;
            var rest = value;
            while (true)
            {
                var whole = (long)System.Math.Floor(rest);
                var nextNumerator = whole * numerator + previousNumerator;
                var nextDenominator = whole * denominator + previousDenominator;
                if (nextDenominator > maxDenominator)
                {
                    break;
                }

                previousNumerator = numerator;
                numerator = nextNumerator;
                previousDenominator = denominator;
                denominator = nextDenominator;
                var fraction = rest - whole;
                if (System.Math.Abs(value - (double)numerator / denominator) <= tolerance || fraction <= double.Epsilon)
                {
                    break;
                }

                rest = 1 / fraction;
            }

            return new Rational<T>(
                (T)Convert.ChangeType(numerator, typeof(T), CultureInfo.InvariantCulture),
                (T)Convert.ChangeType(denominator, typeof(T), CultureInfo.InvariantCulture));
        }
    }
}
