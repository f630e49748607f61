#region Using Directives

using System;

#endregion

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// Helper utility class.
    /// </summary>
    public static class MathUtil
    {
        #region Constants and Fields

        /// <summary>
        /// Define a very small number for divisions by zero.
        /// </summary>
        public const double EpsilonDivisionByZero = 0.000000001;

        /// <summary>
        /// The value for Pi.
        /// </summary>
        public const double Pi = 3.14159265358979323846264338327950288419716939937510;

        /// <summary>
        /// The value for Pi/2 (one half of Pi).
        /// </summary>
        public const double PiOver2 = Pi / 2.0;

        /// <summary>
        /// The value for Pi/3 (one third of Pi).
        /// </summary>
        public const double PiOver3 = Pi / 3.0;

        /// <summary>
        /// The value for Pi/4 (one fourth of Pi).
        /// </summary>
        public const double PiOver4 = Pi / 4.0;

        /// <summary>
        /// The value for Pi/6 (one sixth of Pi).
        /// </summary>
        public const double PiOver6 = Pi / 6.0;

        /// <summary>
        /// The value for Tau (two Pi).
        /// </summary>
        public const double TwoPi = Pi * 2.0;

        /// <summary>
        /// Splitting factor for Linear Combinations.
        /// </summary>
        private const int SplitFactor = 0x8000001;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Performs a barycentric interpolation between three values.
        /// </summary>
        /// <param name="value1">First source Double.</param>
        /// <param name="value2">Second source Double.</param>
        /// <param name="value3">Third source Double.</param>
        /// <param name="amount1">Weighting factor for the second source Double.</param>
        /// <param name="amount2">Weighting factor for the third source Double.</param>
        /// <returns>The result of the barycentric interpolation.</returns>
        public static double Barycentric(double value1, double value2, double value3, double amount1, double amount2)
        {
            // value1 receives the remaining weight, 1 - amount1 - amount2. Amounts (0, 0) return
            // value1, (1, 0) return value2 and (0, 1) return value3. Weights outside [0, 1], or
            // weights summing past 1, extrapolate instead of failing.
            return value1 + amount1 * (value2 - value1) + amount2 * (value3 - value1);
        }

        /// <summary>
        /// Performs a Catmull-Rom interpolation using the specified positions.
        /// </summary>
        /// <param name="value1">The first Double of the four three value1 position.</param>
        /// <param name="value2">The second Double of the four three value2 position.</param>
        /// <param name="value3">The third Double of the four three value3 position.</param>
        /// <param name="value4">The fourth Double of the four three value4 position.</param>
        /// <param name="amount">The relative weighting of value3.</param>
        /// <returns>A Double the results of the Catmull-Rom interpolation.</returns>
        public static double CatmullRom(double value1, double value2, double value3, double value4, double amount)
        {
            // num2 is amount squared and num is its cube. The curve passes through value2 at
            // amount 0 and value3 at amount 1; value1 and value4 only shape the tangents. Amount
            // is not clamped.
            double num2 = amount * amount;
            double num = amount * num2;
            return 0.5 * (2.0 * value2 + (-value1 + value3) * amount
                          + (2.0 * value1 - 5.0 * value2 + 4.0 * value3 - value4) * num2
                          + (-value1 + 3.0 * value2 - 3.0 * value3 + value4) * num);
        }

        /// <summary>
        /// Restricts a value to be within a specified range.
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        /// <returns>The clamped value.</returns>
        public static double Clamp(double value, double min, double max)
        {
            // The upper bound is applied first, so when min exceeds max the result is always min.
            // A NaN value fails both comparisons and is returned unchanged.
            value = (value > max) ? max : value;
            value = (value < min) ? min : value;
            return value;
        }

        /// <summary>
        /// Gets the distance between two Double values.
        /// </summary>
        /// <param name="value1">The first value.</param>
        /// <param name="value2">The second value.</param>
        /// <returns>The distance.</returns>
        public static double Distance(double value1, double value2)
        {
            // Infinite inputs of the same sign give NaN, because their difference is NaN.
            return System.Math.Abs(value1 - value2);
        }

        /// <summary>
        /// Computes an approximation of the Fresnel integral.
        /// </summary>
        /// <param name="x">The input parameter.</param>
        /// <param name="c">The value of the Fresnel Cosine integral (output).</param>
        /// <param name="s">The value of the Fresnel Sine integral (output).</param>
        public static void FresnelIntegral(double x, out double c, out double s)
        {
            // Several of these variables are reused for unrelated values in the large-argument
            // branch. Each is overwritten only after its last read, so reordering statements
            // changes the result.
            double pi, pi2, w, t, atemp, btemp, ctemp, dtemp;

            // Both integrals are odd functions. The work is done on the magnitude, and the sign is
            // applied at the end.
            double xa = x; // keeps the sign of the argument
            double xxa = System.Math.Abs(xa);
            double x2 = xxa * xxa;

            // This is the small-argument branch, for x2 below 2.5625 (|x| below about 1.6). A NaN
            // argument fails this test and the next one, then reaches Math.Sign, which throws
            // ArithmeticException for NaN.
            if (x2 < 2.5625)
            {
                // rational approximation for small arguments
                double t2 = x2 * x2;

                // Numerator and denominator are evaluated by Horner's rule in t2 = x^4, so they
                // depend only on the magnitude.
                double sn = -2991.8191940101983;
                sn = sn * t2 + 708840.0452577386;
                sn = sn * t2 - 6.297414862058625e+07;
                sn = sn * t2 + 2.5489088057337637e+09;
                sn = sn * t2 - 4.429795180596978e+10;
                sn = sn * t2 + 3.180162978765678e+11;

                double sd = 1.0;
                sd = sd * t2 + 281.3762688899943;
                sd = sd * t2 + 45584.78108065326;
                sd = sd * t2 + 5.173438887700964e+06;
                sd = sd * t2 + 4.193202458981112e+08;
                sd = sd * t2 + 2.2441179564534092e+10;
                sd = sd * t2 + 6.073663894900846e+11;

                double cn = -4.9884311457357354e-08;
                cn = cn * t2 + 9.504280628298596e-06;
                cn = cn * t2 - 0.0006451914356839651;
                cn = cn * t2 + 0.018884331939670384;
                cn = cn * t2 - 0.20552590095501388;
                cn = cn * t2 + 1.0;

                double cd = 3.99982968972496e-12;
                cd = cd * t2 + 9.154392157746574e-10;
                cd = cd * t2 + 1.2500186247959882e-07;
                cd = cd * t2 + 1.2226278902417902e-05;
                cd = cd * t2 + 0.0008680295429417843;
                cd = cd * t2 + 0.04121420907221998;
                cd = cd * t2 + 1.0;

                // Near zero, S grows as x cubed and C as x. The odd factor carries the sign; at x
                // = 0, Math.Sign gives 0 and both outputs are 0.
                s = System.Math.Sign(xa) * xxa * x2 * sn / sd;
                c = System.Math.Sign(xa) * xxa * cn / cd;
            }
            else
            {
                // Both integrals tend to 0.5 as x grows, so past this magnitude the signed limit
                // is returned directly. Infinite arguments end here.
                if (xxa > 36974.0)
                {
                    // excellent approximation for large parameters
                    c = System.Math.Sign(xa) * 0.5;
                    s = System.Math.Sign(xa) * 0.5;
                    return;
                }

                // auxiliary functions approximation for larger arguments
                x2 = xxa * xxa;

                // pi first holds π·x²; pi2 then becomes its reciprocal squared, and pi its
                // reciprocal. In this branch pi2 is at most about 0.0154 (1 / (π·2.5625)²), so
                // every polynomial below is evaluated at a small argument.
                pi = Pi * x2;
                pi2 = 1.0 / (pi * pi);
                pi = 1.0 / pi;

                // atemp/btemp and ctemp/dtemp are two rational functions in pi2, both evaluated by
                // Horner's rule, which feed t and w.
                atemp = 0.4215435550436775;
                atemp = atemp * pi2 + 0.1434079197807589;
                atemp = atemp * pi2 + 0.011522095507358577;
                atemp = atemp * pi2 + 0.000345017939782574;
                atemp = atemp * pi2 + 4.6361374928786735e-06;
                atemp = atemp * pi2 + 3.055689837902576e-08;
                atemp = atemp * pi2 + 1.0230451416490724e-10;
                atemp = atemp * pi2 + 1.7201074326816183e-13;
                atemp = atemp * pi2 + 1.3428327623306275e-16;
                atemp = atemp * pi2 + 3.763297112699879e-20;
                btemp = 1.0;
                btemp = btemp * pi2 + 0.7515863983533789;
                btemp = btemp * pi2 + 0.11688892585919138;
                btemp = btemp * pi2 + 0.0064405152650885865;
                btemp = btemp * pi2 + 0.00015593440916415301;
                btemp = btemp * pi2 + 1.8462756734893055e-06;
                btemp = btemp * pi2 + 1.1269922476399903e-08;
                btemp = btemp * pi2 + 3.6014002958937136e-11;
                btemp = btemp * pi2 + 5.887545336215784e-14;
                btemp = btemp * pi2 + 4.5200143407412973e-17;
                btemp = btemp * pi2 + 1.2544323709001127e-20;
                ctemp = 0.5044420736433832;
                ctemp = ctemp * pi2 + 0.1971028335255234;
                ctemp = ctemp * pi2 + 0.018764858409257526;
                ctemp = ctemp * pi2 + 0.0006840793809153931;
                ctemp = ctemp * pi2 + 1.1513882611188428e-05;
                ctemp = ctemp * pi2 + 9.828524436884223e-08;
                ctemp = ctemp * pi2 + 4.4534441586175015e-10;
                ctemp = ctemp * pi2 + 1.0826804113902088e-12;
                ctemp = ctemp * pi2 + 1.375554606332618e-15;
                ctemp = ctemp * pi2 + 8.363544356306774e-19;
                ctemp = ctemp * pi2 + 1.8695871016278324e-22;
                dtemp = 1.0;
                dtemp = dtemp * pi2 + 1.4749575992512833;
                dtemp = dtemp * pi2 + 0.33774898912002;
                dtemp = dtemp * pi2 + 0.02536037414203388;
                dtemp = dtemp * pi2 + 0.0008146791071843061;
                dtemp = dtemp * pi2 + 1.2754507566772912e-05;
                dtemp = dtemp * pi2 + 1.0431458965757199e-07;
                dtemp = dtemp * pi2 + 4.6068072814652043e-10;
                dtemp = dtemp * pi2 + 1.1027321506624028e-12;
                dtemp = dtemp * pi2 + 1.3879653125957886e-15;
                dtemp = dtemp * pi2 + 8.391588162831187e-19;
                dtemp = dtemp * pi2 + 1.8695871016278324e-22;
                t = 1.0 - pi2 * atemp / btemp;
                w = pi * ctemp / dtemp;
                // From here pi holds the phase π·x²/2, pi2 and atemp hold its cosine and sine, and
                // pi then holds π·|x|. The reuse depends on t and w being computed before these
                // overwrites.
                pi = PiOver2 * x2;
                pi2 = System.Math.Cos(pi);
                atemp = System.Math.Sin(pi);
                pi = Pi * xxa;
                // C = 0.5 + (t·sin − w·cos)/(π|x|) and S = 0.5 − (t·cos + w·sin)/(π|x|), both
                // computed for |x|. The oscillating part shrinks like 1/(π|x|).
                c = 0.5 + (t * atemp - w * pi2) / pi;
                s = 0.5 - (t * pi2 + w * atemp) / pi;

                c = c * System.Math.Sign(xa);
                s = s * System.Math.Sign(xa);
            }
        }

        /// <summary>
        /// Computes the greatest common divisor between two numbers (decimals).
        /// </summary>
        /// <param name="a">The first number.</param>
        /// <param name="b">The second number.</param>
        /// <returns>The greatest common divisor.</returns>
        public static decimal GCD(decimal a, decimal b)
        {
            // Signs are dropped so the remainder steps below work on magnitudes.
            if (a < 0)
            {
                a = -a;
            }

            if (b < 0)
            {
                b = -b;
            }

            // Euclid's algorithm by remainders: the larger value is replaced by its remainder
            // modulo the smaller, until one becomes 0 or both are equal. Example: (12, 18) → (12,
            // 6) → (0, 6) → 6. GCD(0, 0) returns 0 and GCD(0, b) returns |b|.
            while (a != b)
            {
                if (a == 0)
                {
                    return b;
                }

                if (b == 0)
                {
                    return a;
                }

                if (a > b)
                {
                    // Decimal remainders also work on fractional values, so GCD(1.5, 0.5) returns
                    // 0.5.
                    a %= b;
                }
                else
                {
                    b %= a;
                }
            }

            return a;
        }

        /// <summary>
        /// Computes the greatest common divisor between two numbers (integers).
        /// </summary>
        /// <param name="a">The first number.</param>
        /// <param name="b">The second number.</param>
        /// <returns>The greatest common divisor.</returns>
        public static int GCD(int a, int b)
        {
            if (a < 0)
            {
                a = -a;
            }

            if (b < 0)
            {
                b = -b;
            }

            // Same algorithm and zero handling as the decimal overload; keep the three overloads
            // in step.
            while (a != b)
            {
                if (a == 0)
                {
                    return b;
                }

                if (b == 0)
                {
                    return a;
                }

                if (a > b)
                {
                    a %= b;
                }
                else
                {
                    b %= a;
                }
            }

            return a;
        }

        /// <summary>
        /// Computes the greatest common divisor between two numbers (longs).
        /// </summary>
        /// <param name="a">The first number.</param>
        /// <param name="b">The second number.</param>
        /// <returns>The greatest common divisor.</returns>
        public static long GCD(long a, long b)
        {
            if (a < 0)
            {
                a = -a;
            }

            if (b < 0)
            {
                b = -b;
            }

            // Same algorithm and zero handling as the decimal overload.
            while (a != b)
            {
                if (a == 0)
                {
                    return b;
                }

                if (b == 0)
                {
                    return a;
                }

                if (a > b)
                {
                    a %= b;
                }
                else
                {
                    b %= a;
                }
            }

            return a;
        }

        /// <summary>
        /// Performs a Hermite spline interpolation between two points.
        /// </summary>
        /// <param name="value1">Source Double.</param>
        /// <param name="tangent1">Source tangent Double.</param>
        /// <param name="value2">Source Double.</param>
        /// <param name="tangent2">Source tangent Double.</param>
        /// <param name="amount">Weighting factor.</param>
        /// <returns>The result of the Hermite spline interpolation.</returns>
        public static double Hermite(double value1, double tangent1, double value2, double tangent2, double amount)
        {
            // num6, num5, num4 and num are the cubic Hermite weights for value1, value2, tangent1
            // and tangent2. At amount 0 only num6 is 1, giving value1; at amount 1 only num5 is 1,
            // giving value2.
            double num3 = amount * amount;
            double num2 = amount * num3;
            double num6 = 2.0 * num2 - 3.0 * num3 + 1.0;
            double num5 = -2.0 * num2 + 3.0 * num3;
            double num4 = num2 - 2.0 * num3 + amount;
            double num = num2 - num3;
            return value1 * num6 + value2 * num5 + tangent1 * num4 + tangent2 * num;
        }

        /// <summary>
        /// Computes the least common multiple (factor).
        /// </summary>
        /// <param name="a">The first number.</param>
        /// <param name="b">The second number.</param>
        /// <returns>The least common factor.</returns>
        public static decimal LCD(decimal a, decimal b)
        {
            // Both zero is handled here because GCD(0, 0) returns 0, and the division below would
            // throw DivideByZeroException. With one zero the result is 0. The result keeps the
            // sign of the product: LCD(4, 6) = 24 / 2 = 12 and LCD(-4, 6) = -12.
            if (a == 0 && b == 0)
            {
                return 0;
            }

            return a * b / GCD(a, b);
        }

        /// <summary>
        /// Computes the least common multiple (factor).
        /// </summary>
        /// <param name="a">The first number.</param>
        /// <param name="b">The second number.</param>
        /// <returns>The least common factor.</returns>
        public static int LCD(int a, int b)
        {
            // Same zero rule and sign behaviour as the decimal overload.
            if (a == 0 && b == 0)
            {
                return 0;
            }

            return a * b / GCD(a, b);
        }

        /// <summary>
        /// Computes the least common multiple (factor).
        /// </summary>
        /// <param name="a">The first number.</param>
        /// <param name="b">The second number.</param>
        /// <returns>The least common factor.</returns>
        public static long LCD(long a, long b)
        {
            // Same zero rule and sign behaviour as the decimal overload.
            if (a == 0 && b == 0)
            {
                return 0;
            }

            return a * b / GCD(a, b);
        }

        /// <summary>
        /// Linearly interpolates between two values.
        /// </summary>
        /// <param name="value1">Source value.</param>
        /// <param name="value2">Destination value.</param>
        /// <param name="amount">Value between 0 and 1 indicating the weight of value2.</param>
        /// <returns>Interpolated value.</returns>
        public static double Lerp(double value1, double value2, double amount)
        {
            // Amount is not clamped, so values outside [0, 1] extrapolate. At amount 1, rounding
            // can move the result away from value2: with value1 = 1e20 and value2 = 1, the result
            // is 0.
            return value1 + (value2 - value1) * amount;
        }

        /// <summary>
        /// Computes a1 * b1 + a2 * b2 with extended accuracy.
        /// </summary>
        /// <param name="a1">First factor of the first product.</param>
        /// <param name="b1">Second factor of the first product.</param>
        /// <param name="a2">First factor of the second product.</param>
        /// <param name="b2">Second factor of the second product.</param>
        /// <returns>The sum of the products.</returns>
        public static double LinearCombination(double a1, double b1, double a2, double b2)
        {
            /* Error-free products of the split factors, followed by an error-free sum. */
            double num1;
            // Example: a1 = b1 = 1 + 2^-30, a2 = -1, b2 = 1. Plain arithmetic gives 2^-29 because
            // the product a1 * b1 rounds away 2^-60, while this method returns 2^-29 + 2^-60.
            double num2;
            double num3;
            double result;

            /* Calculate the High and Low sides for the Double parameter 1. */
            double highA1 = SplitFactor * a1;
            // SplitFactor is 2^27 + 1 (134217729). Adding the scaled value and subtracting it back
            // rounds a1 to its upper 26 significant bits. lowA1 holds the rest exactly, so highA1
            // + lowA1 equals a1.
            highA1 = highA1 - (highA1 - a1);
            double lowA1 = a1 - highA1;

            /* Calculate the High and Low sides for the Double parameter 2. */
            double highB1 = SplitFactor * b1;
            highB1 = highB1 - (highB1 - b1);
            double lowB1 = b1 - highB1;

            /* Perform a "standard" multiplication and capture its rounding error. */
            double someHighTotal1 = a1 * b1;
            // Each product of halves fits in 53 bits and is exact. Subtracting them from the
            // rounded product in this order leaves exactly its rounding error. Regrouping these
            // terms, even when algebraically equal, loses that error.
            double someTotalOfLows1 = lowA1 * lowB1
                                      - (someHighTotal1 - highA1 * highB1 - lowA1 * highB1 - highA1 * lowB1);

            /* Calculate the High and Low sides for the Double parameter 1. */
            double highA2 = SplitFactor * a2;
            // Same split and exact product for the second pair.
            highA2 = highA2 - (highA2 - a2);
            double lowA2 = a2 - highA2;

            /* Calculate the High and Low sides for the Double parameter 2. */
            double highB2 = SplitFactor * b2;
            highB2 = highB2 - (highB2 - b2);
            double lowB2 = b2 - highB2;

            /* Perform a "standard" multiplication and capture its rounding error. */
            double someHighTotal2 = a2 * b2;
            double someTotalOfLows2 = lowA2 * lowB2
                                      - (someHighTotal2 - highA2 * highB2 - lowA2 * highB2 - highA2 * lowB2);

            /* Do an addition and capture all of the high and low sides of the Double. */
            double someHighBase = someHighTotal1 + someHighTotal2;
            // This two-sum step makes num2 the exact rounding error of adding the two rounded
            // products, whichever one is larger in magnitude.
            num1 = someHighBase - someHighTotal2;
            num2 = someHighTotal2 - (someHighBase - num1) + (someHighTotal1 - num1);

            /* Do a "standard" addition of the all of the lows and the just the lows normally. */
            num3 = someHighBase + (someTotalOfLows1 + someTotalOfLows2 + num2);

            /* Correct for NaN from the Double being too big. */
            if (double.IsNaN(num3))
            {
                // When a factor exceeds about 1.34e300 in magnitude, SplitFactor times it
                // overflows to infinity and infinity minus infinity gives NaN. The plain sum is
                // used instead; it gives up the extra accuracy but returns a finite or infinite
                // value. NaN inputs still give NaN.
                num3 = a1 * b1 + a2 * b2;
            }

            result = num3;
            return result;
        }

        /// <summary>
        /// Computes a1 * b1 + a2 * b2 + a3 * b3 with extended accuracy.
        /// </summary>
        /// <param name="a1">First factor of the first product.</param>
        /// <param name="b1">Second factor of the first product.</param>
        /// <param name="a2">First factor of the second product.</param>
        /// <param name="b2">Second factor of the second product.</param>
        /// <param name="a3">First factor of the third product.</param>
        /// <param name="b3">Second factor of the third product.</param>
        /// <returns>The sum of the products.</returns>
        public static double LinearCombination(double a1, double b1, double a2, double b2, double a3, double b3)
        {
            /* Error-free products of the split factors, followed by error-free sums. */
            double num1;
            double num2;
            double num3;
            double num4;
            double num5;
            double result;

            /* Calculate the High and Low sides for the Double parameter 1. */
            double highA1 = SplitFactor * a1;
            highA1 = highA1 - (highA1 - a1);
            double lowA1 = a1 - highA1;

            /* Calculate the High and Low sides for the Double parameter 2. */
            double highB1 = SplitFactor * b1;
            highB1 = highB1 - (highB1 - b1);
            double lowB1 = b1 - highB1;

            /* Perform a "standard" multiplication and capture its rounding error. */
            double someHighTotal1 = a1 * b1;
            double someTotalOfLows1 = lowA1 * lowB1
                                      - (someHighTotal1 - highA1 * highB1 - lowA1 * highB1 - highA1 * lowB1);

            /* Calculate the High and Low sides for the Double parameter 1. */
            double highA2 = SplitFactor * a2;
            highA2 = highA2 - (highA2 - a2);
            double lowA2 = a2 - highA2;

            /* Calculate the High and Low sides for the Double parameter 2. */
            double highB2 = SplitFactor * b2;
            highB2 = highB2 - (highB2 - b2);
            double lowB2 = b2 - highB2;

            /* Perform a "standard" multiplication and capture its rounding error. */
            double someHighTotal2 = a2 * b2;
            double someTotalOfLows2 = lowA2 * lowB2
                                      - (someHighTotal2 - highA2 * highB2 - lowA2 * highB2 - highA2 * lowB2);

            /* Calculate the High and Low sides for the Double parameter 1. */
            double highA3 = SplitFactor * a3;
            highA3 = highA3 - (highA3 - a3);
            double lowA3 = a3 - highA3;

            /* Calculate the High and Low sides for the Double parameter 2. */
            double highB3 = SplitFactor * b3;
            highB3 = highB3 - (highB3 - b3);
            double lowB3 = b3 - highB3;

            /* Perform a "standard" multiplication and capture its rounding error. */
            double someHighTotal3 = a3 * b3;
            double someTotalOfLows3 = lowA3 * lowB3
                                      - (someHighTotal3 - highA3 * highB3 - lowA3 * highB3 - highA3 * lowB3);

            /* Do an addition and capture all of the high and low sides of the Double. */
            double someHighBase = someHighTotal1 + someHighTotal2;
            // First two-sum, as in the two-term overload; num2 is the error of adding the first
            // two products.
            num1 = someHighBase - someHighTotal2;
            num2 = someHighTotal2 - (someHighBase - num1) + (someHighTotal1 - num1);

            /* Do another addition and capture all of the high and low sides. */
            double someOtherHighBase = someHighBase + someHighTotal3;
            // Second two-sum against the running total, so num4 is the exact error of adding the
            // third product. All errors are added plainly at the end.
            num3 = someOtherHighBase - someHighTotal3;
            num4 = someHighTotal3 - (someOtherHighBase - num3) + (someHighBase - num3);

            /* Do a "standard" addition of the all of the lows and the just the lows normally. */
            num5 = someOtherHighBase + (someTotalOfLows1 + someTotalOfLows2 + someTotalOfLows3 + num2 + num4);

            /* Correct for NaN from the Double being too big. */
            if (double.IsNaN(num5))
            {
                // Same overflow fallback as the two-term overload.
                num5 = a1 * b1 + a2 * b2 + a3 * b3;
            }

            result = num5;
            return result;
        }

        /// <summary>
        /// Computes the given number to the given power.
        /// </summary>
        /// <param name="x">Number to be powered.</param>
        /// <param name="y">The power.</param>
        /// <returns>The number to the given power.</returns>
        public static double Pow(double x, int y)
        {
            /* Special care must be taken if y < 0 */
            if (y < 0)
            {
                /* Use power n version */
                return 1.0 / PowHelper(x, (uint)(-y));
            }

            /* Use power n version */
            return PowHelper(x, (uint)y);
        }

        /// <summary>
        /// Computes the sign of a Double value.
        /// </summary>
        /// <param name="value">Source Double.</param>
        /// <returns>Sign of the Double.</returns>
        public static double Sign(double value)
        {
            // Math.Sign throws ArithmeticException for NaN, so NaN is checked first and passed
            // through. Otherwise the result is -1, 0 or 1 as a double, and negative zero gives 0.
            if (double.IsNaN(value))
            {
                return double.NaN;
            }

            return System.Math.Sign(value);
        }

        /// <summary>
        /// Interpolates between two values using a cubic equation.
        /// </summary>
        /// <param name="value1">Source Double.</param>
        /// <param name="value2">Source Double.</param>
        /// <param name="amount">Weighting value.</param>
        /// <returns>Interpolated value.</returns>
        public static double SmoothStep(double value1, double value2, double amount)
        {
            /* It is expected that 0 < amount < 1
               If amount < 0, return value1
               If amount > 1, return value2 */
            double result = Clamp(amount, 0.0, 1.0);
            // 3t² − 2t³ has zero slope at both ends. Amount 0.25 gives 0.15625 of the way from
            // value1 to value2, and 0.5 gives exactly halfway. A NaN amount passes Clamp
            // unchanged, so the result is NaN.
            result = Lerp(value1, value2, result * result * (3.0 - 2.0 * result));
            return result;
        }

        /// <summary>
        /// Converts a value in radians to degrees.
        /// </summary>
        /// <param name="radians">A value in radians.</param>
        /// <returns>A value in degrees.</returns>
        public static double ToDegrees(double radians)
        {
            return radians * 180.0 / Pi;
        }

        /// <summary>
        /// Converts a value in degrees to radians.
        /// </summary>
        /// <param name="degrees">A value in degrees.</param>
        /// <returns>A value in radians.</returns>
        public static double ToRadians(double degrees)
        {
            return degrees * Pi / 180.0;
        }

        /// <summary>
        /// Replaces a NaN value with the given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="nanValue">Value to convert NaN into.</param>
        /// <returns>The adjusted value.</returns>
        public static double ValueNaNAware(this double value, double nanValue = 0d)
        {
            // Only NaN is replaced, 0 by default; infinities are not NaN and pass through.
            if (double.IsNaN(value))
            {
                return nanValue;
            }

            return value;
        }

        /// <summary>
        /// Replaces NaN components with the given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="nanValue">Value to convert NaN into.</param>
        /// <returns>The adjusted value.</returns>
        public static Vector2D ValueNaNAware(this Vector2D value, double nanValue = 0d)
        {
            if (value.IsPartialNaN)
            {
                return new Vector2D(value.X.ValueNaNAware(nanValue), value.Y.ValueNaNAware(nanValue));
            }

            return value;
        }

        /// <summary>
        /// Replaces NaN components with the given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="nanValue">Value to convert NaN into.</param>
        /// <returns>The adjusted value.</returns>
        public static Vector3D ValueNaNAware(this Vector3D value, double nanValue = 0d)
        {
            if (value.IsPartialNaN)
            {
                return new Vector3D(
                    value.X.ValueNaNAware(nanValue),
                    value.Y.ValueNaNAware(nanValue),
                    value.Z.ValueNaNAware(nanValue));
            }

            return value;
        }

        /// <summary>
        /// Replaces NaN components with the given value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="nanValue">Value to convert NaN into.</param>
        /// <returns>The adjusted value.</returns>
        public static Vector4D ValueNaNAware(this Vector4D value, double nanValue = 0d)
        {
            if (double.IsNaN(value.X) || double.IsNaN(value.Y) || double.IsNaN(value.Z) || double.IsNaN(value.W))
            {
                return new Vector4D(
                    value.X.ValueNaNAware(nanValue),
                    value.Y.ValueNaNAware(nanValue),
                    value.Z.ValueNaNAware(nanValue),
                    value.W.ValueNaNAware(nanValue));
            }

            return value;
        }

        /// <summary>
        /// Wraps an angle into the range from -Pi to Pi.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>The wrapped angle.</returns>
        public static double WrapAngle(double angle)
        {
            // In C#, % keeps the sign of the dividend, so the angle is now strictly between -2π
            // and 2π and one correction is enough. For example, 7 becomes about 0.717 and 4
            // becomes about -2.283. Exactly ±π is kept, so the range is closed at both ends.
            // Infinite input gives NaN.
            angle %= TwoPi;

            if (angle < -Pi)
            {
                angle += TwoPi;
            }
            else if (angle > Pi)
            {
                angle -= TwoPi;
            }

            return angle;
        }

        /// <summary>
        /// Reduces an angle by whole turns of two Pi.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns>The reduced angle.</returns>
        public static double WrapAngleTwoPi(double angle)
        {
            // This does not wrap into [0, 2π): the input's sign is kept, so -1 stays -1 and -7
            // gives about -0.717.
            return angle % TwoPi;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Helper method to compute a fast power, where the power is an integer greater than or equal to 0.
        /// </summary>
        /// <param name="x"> Number to be powered.</param>
        /// <param name="y"> The power.</param>
        /// <returns> A Double, the given number to the given power.</returns>
        private static double PowHelper(double x, uint y)
        {
            /* If the power is 0, return 1 */
            double result = (y & 1) > 0 ? x : 1.0;
            // Square-and-multiply: x is squared once per remaining bit and multiplied into result
            // where that bit is set. For y = 5 (binary 101), result starts at x, x becomes x² and
            // then x⁴, and result ends as x·x⁴ = x⁵. y = 0 returns 1 for any x, NaN and 0
            // included. Pow takes the reciprocal for negative exponents, so Pow(0, -1) is positive
            // infinity.
            while ((y >>= 1) > 0)
            {
                /* If the power represented by any bit past bit0 is 1,
                   we'll do a multiplication */
                x *= x;
                if ((y & 1) > 0)
                {
                    result *= x;
                }
            }

            return result;
        }

        #endregion
    }
}
