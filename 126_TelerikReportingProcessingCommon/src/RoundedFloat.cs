/*
 * Comparison helpers for doubles that treat any two values closer than Epsilon (0.01) as equal;
 * the geometry types use them so that small rounding noise does not change layout decisions.
 */
using System;
namespace Telerik.Reporting.Processing.Common
{
    internal static class RoundedFloat
    {
        public const double Epsilon = 0.01;

        public static bool AreEqual(double left, double right)
        {
            return Math.Abs(left - right) < Epsilon;
        }

        public static bool NotEqual(double left, double right)
        {
            return !AreEqual(left, right);
        }

        /// <summary>
        /// True only when left exceeds right by more than Epsilon: GreaterThan(1.02, 1.0) is true,
        /// while GreaterThan(1.005, 1.0) is false.
        /// </summary>
        public static bool GreaterThan(double left, double right)
        {
            return left - right > Epsilon;
        }

        public static bool LessThan(double left, double right)
        {
            return right - left > Epsilon;
        }

        public static bool GreaterOrEqual(double left, double right)
        {
            return GreaterThan(left, right) || AreEqual(left, right);
        }

        public static bool LessOrEqual(double left, double right)
        {
            return LessThan(left, right) || AreEqual(left, right);
        }

        /// <summary>
        /// Returns 0 for values within Epsilon of each other, so Compare(2.0, 2.009) is 0.
        /// </summary>
        public static int Compare(double left, double right)
        {
            if (GreaterThan(left, right))
                return 1;
            if (LessThan(left, right))
                return -1;
            return 0;
        }

        /// <summary>
        /// When the two values are within Epsilon, the right argument is returned; Max below
        /// behaves the same way.
        /// </summary>
        public static double Min(double left, double right)
        {
            if (LessThan(left, right))
                return left;
            else
                return right;
        }

        public static double Max(double left, double right)
        {
            if (GreaterThan(left, right))
                return left;
            else
                return right;
        }
    }
}
