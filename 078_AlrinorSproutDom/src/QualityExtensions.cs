namespace Alrinor.Sprout.Dom
{
    using System;
    using Math;

    /// <summary>
    /// The quality extensions class.
    /// </summary>
    public static class QualityExtensions
    {
        /// <summary>
        /// The compute coordinate quality.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="standardDeviationPosition">
        /// The standard deviation position value.
        /// </param>
        /// <param name="standardDeviationHeight">
        /// The standard deviation height value.
        /// </param>
        /// <param name="standardDeviationPositionAndHeight">
        /// The standard deviation position and height value.
        /// </param>
        /// <returns>
        /// The compute coordinate quality.
        /// </returns>
        public static bool ComputeCoordinateQuality(this IQuality quality, out double standardDeviationPosition, out double standardDeviationHeight, out double standardDeviationPositionAndHeight)
        {
            double q11 = double.NaN;

            // Unlike the ellipse methods, a negative mean error is accepted here, which yields
            // negative deviations.
            if (quality == null || double.IsNaN(quality.MeanError))
            {
                standardDeviationPosition = standardDeviationHeight = standardDeviationPositionAndHeight = double.NaN;
                return false;
            }

            // Position deviation is the horizontal root of Q11 + Q22. Example: MeanError 2, Q11 =
            // 1, Q22 = 3 gives 2 * sqrt(4) = 4. A negative sum yields NaN rather than an
            // exception.
            q11 = quality.Q11 + quality.Q22;
            standardDeviationPosition = q11 >= 0 ? quality.MeanError * System.Math.Sqrt(q11) : double.NaN;
            standardDeviationHeight = quality.Q33 >= 0 ? quality.MeanError * System.Math.Sqrt(quality.Q33) : double.NaN;

            q11 = quality.Q11 + quality.Q22 + quality.Q33;
            standardDeviationPositionAndHeight = q11 >= 0 ? quality.MeanError * System.Math.Sqrt(q11) : double.NaN;

            return true;
        }

        /// <summary>
        /// The compute error ellipse.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="majorRadius">
        /// The major radius value.
        /// </param>
        /// <param name="minorRadius">
        /// The minor radius value.
        /// </param>
        /// <param name="phi">
        /// The phi value.
        /// </param>
        /// <returns>
        /// The compute error ellipse.
        /// </returns>
        public static bool ComputeErrorEllipse(this IQuality quality, out double majorRadius, out double minorRadius, out double phi)
        {
            double sum, difference, r;

            if (quality == null || double.IsNaN(quality.MeanError) || quality.MeanError < 0)
            {
                phi = majorRadius = minorRadius = double.NaN;
                return false;
            }

            sum = quality.Q11 + quality.Q22;
            difference = quality.Q11 - quality.Q22;
            // r is the spread of the eigenvalues of the 2x2 block [Q11 Q12; Q12 Q22]; the
            // eigenvalues are (sum ± r) / 2. Example: Q11 = 4, Q22 = 1, Q12 = 0 gives sum 5, r 3,
            // eigenvalues 4 and 1, so radii are MeanError times 2 and 1.
            r = System.Math.Sqrt((difference * difference) + ((4 * quality.Q12) * quality.Q12));

            // The negated comparison also rejects NaN, so any NaN in Q11, Q22 or Q12 fails here.
            if (!(sum + r > 0))
            {
                phi = majorRadius = minorRadius = double.NaN;
                return false;
            }

            majorRadius = quality.MeanError * System.Math.Sqrt(0.5 * (sum + r));

            // A singular or indefinite block still returns the major radius, but the method
            // reports failure with minor radius and phi as NaN.
            if (!(sum - r > 0))
            {
                phi = minorRadius = double.NaN;
                return false;
            }

            minorRadius = quality.MeanError * System.Math.Sqrt(0.5 * (sum - r));

            if (!(System.Math.Abs(majorRadius) > double.Epsilon) || !(System.Math.Abs(minorRadius) > double.Epsilon))
            {
                phi = double.NaN;
                return false;
            }

            // With no cross term and equal diagonal terms the orientation is undefined; difference
            // is forced to a tiny signed value so Atan2 gives 0 or pi/2 instead of relying on
            // Atan2(0, 0). Since difference is below Epsilon here, the nudge only fixes its sign.
            if (MathPrecision.AlmostZero(quality.Q12, 0.0) && System.Math.Abs(difference) < double.Epsilon)
            {
                difference = difference > 0 ? double.Epsilon : -double.Epsilon;
            }

            // Orientation of the major axis from the 2x2 position block: phi = 0.5 * atan2(2*Q12,
            // Q11 - Q22), in radians within [-pi/2, pi/2]. Example: Q11 = 2, Q22 = 1, Q12 = 0
            // gives phi = 0.
            phi = 0.5 * System.Math.Atan2(2 * quality.Q12, difference);

            return true;
        }

        /// <summary>
        /// The compute error ellipse.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="majorRadius">
        /// The major radius value.
        /// </param>
        /// <param name="minorRadius">
        /// The minor radius value.
        /// </param>
        /// <param name="standardDeviationHeight">
        /// The standard deviation height value.
        /// </param>
        /// <param name="phi">
        /// The phi value.
        /// </param>
        /// <returns>
        /// The compute error ellipse.
        /// </returns>
        public static bool ComputeErrorEllipse(this IQuality quality, out double majorRadius, out double minorRadius, out double standardDeviationHeight, out double phi)
        {
            if (quality == null || double.IsNaN(quality.MeanError) || quality.MeanError < 0)
            {
                standardDeviationHeight = majorRadius = minorRadius = phi = double.NaN;
                return false;
            }

            standardDeviationHeight = quality.Q33 >= 0 ? quality.MeanError * System.Math.Sqrt(quality.Q33) : double.NaN;

            // Succeeds if either the ellipse or the height deviation could be computed, so callers
            // must check each output for NaN rather than trust the return value alone.
            return quality.ComputeErrorEllipse(out majorRadius, out minorRadius, out phi) || !double.IsNaN(standardDeviationHeight);
        }

        /// <summary>
        /// The compute standard deviations.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="standardDeviationX">
        /// The standard deviation X value.
        /// </param>
        /// <param name="standardDeviationY">
        /// The standard deviation Y value.
        /// </param>
        /// <param name="standardDeviationZ">
        /// The standard deviation Z value.
        /// </param>
        /// <returns>
        /// The compute standard deviations.
        /// </returns>
        public static bool ComputeStandardDeviations(this IQuality quality, out double standardDeviationX, out double standardDeviationY, out double standardDeviationZ)
        {
            if (quality == null || double.IsNaN(quality.MeanError))
            {
                standardDeviationX = standardDeviationY = standardDeviationZ = double.NaN;
                return false;
            }

            standardDeviationX = quality.Q11 >= 0 ? quality.MeanError * System.Math.Sqrt(quality.Q11) : double.NaN;
            standardDeviationY = quality.Q22 >= 0 ? quality.MeanError * System.Math.Sqrt(quality.Q22) : double.NaN;
            standardDeviationZ = quality.Q33 >= 0 ? quality.MeanError * System.Math.Sqrt(quality.Q33) : double.NaN;
            return true;
        }

        /// <summary>
        /// The is nan.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <returns>
        /// The is nan.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <see cref="ArgumentNullException"/>.
        /// </exception>
        public static bool IsNaN(this IQuality quality)
        {
            if (quality == null)
            {
                throw new ArgumentNullException(nameof(quality));
            }
            
            // True only when every listed field is NaN; Q13 is not checked here or in
            // IsPartialNaN.
            return double.IsNaN(quality.MeanError) && double.IsNaN(quality.Q11) && double.IsNaN(quality.Q12) && double.IsNaN(quality.Q22) && double.IsNaN(quality.Q23) && double.IsNaN(quality.Q33);
        }

        /// <summary>
        /// The is partial nan.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <returns>
        /// The is partial nan.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// The <see cref="ArgumentNullException"/>.
        /// </exception>
        public static bool IsPartialNaN(this IQuality quality)
        {
            if (quality == null)
            {
                throw new ArgumentNullException(nameof(quality));
            }
            
            return double.IsNaN(quality.MeanError) || double.IsNaN(quality.Q11) || double.IsNaN(quality.Q12) || double.IsNaN(quality.Q22) || double.IsNaN(quality.Q23) || double.IsNaN(quality.Q33);
        }

        /// <summary>
        /// The try get correlation matrix.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="correlationMatrix">
        /// The correlationMatrix parameter.
        /// </param>
        /// <returns>
        /// The try get correlation matrix.
        /// </returns>
        public static bool TryGetCorrelationMatrix(this IQuality quality, out double[] correlationMatrix)
        {
            // A null quality falls through to the overload, which returns false before the 0.0
            // mean is used.
            return quality.TryGetCorrelationMatrix(quality?.MeanError ?? 0.0, out correlationMatrix);
        }

        /// <summary>
        /// The try get correlation matrix.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="meanValue">
        /// The meanValue parameter.
        /// </param>
        /// <param name="correlationMatrix">
        /// The correlationMatrix parameter.
        /// </param>
        /// <returns>
        /// The try get correlation matrix.
        /// </returns>
        public static bool TryGetCorrelationMatrix(this IQuality quality, double meanValue, out double[] correlationMatrix)
        {
            double denomXY, denomXZ, denomYZ;

            if (quality == null || double.IsNaN(meanValue))
            {
                correlationMatrix = null;
                return false;
            }

            if (quality.Q11 < 0 || quality.Q22 < 0 || quality.Q33 < 0)
            {
                correlationMatrix = null;
                return false;
            }

            // Packed upper triangle in row order: [0] sX, [1] rXY, [2] rXZ, [3] sY, [4] rYZ, [5]
            // sZ. Diagonal entries are standard deviations, off-diagonal entries are unitless
            // correlations.
            correlationMatrix = new double[6];
            correlationMatrix[0] = meanValue * System.Math.Sqrt(quality.Q11);
            correlationMatrix[3] = meanValue * System.Math.Sqrt(quality.Q22);
            correlationMatrix[5] = meanValue * System.Math.Sqrt(quality.Q33);
            denomXY = System.Math.Sqrt(quality.Q11) * System.Math.Sqrt(quality.Q22);
            denomXZ = System.Math.Sqrt(quality.Q11) * System.Math.Sqrt(quality.Q33);
            denomYZ = System.Math.Sqrt(quality.Q22) * System.Math.Sqrt(quality.Q33);

            // A zero variance on either axis makes the correlation undefined; it is reported as 0
            // instead of dividing by zero.
            correlationMatrix[1] = MathPrecision.AlmostZero(denomXY) ? 0 : quality.Q12 / denomXY;
            correlationMatrix[2] = MathPrecision.AlmostZero(denomXZ) ? 0 : quality.Q13 / denomXZ;
            correlationMatrix[4] = MathPrecision.AlmostZero(denomYZ) ? 0 : quality.Q23 / denomYZ;
            return true;
        }

        /// <summary>
        /// The update from coordinate qualities.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="standardDeviationPosition">
        /// The standard deviation position value.
        /// </param>
        /// <param name="standardDeviationHeight">
        /// The standard deviation height value.
        /// </param>
        /// <param name="standardDeviationPositionAndHeight">
        /// The standard deviation position and height value.
        /// </param>
        /// <returns>
        /// The update from coordinate qualities.
        /// </returns>
        public static bool UpdateFromCoordinateQualities(this IQuality quality, double standardDeviationPosition, double standardDeviationHeight, double standardDeviationPositionAndHeight)
        {
            double totalDeviation = double.NaN;

            if (quality == null)
            {
                return false;
            }

            if (double.IsNaN(standardDeviationPosition) && double.IsNaN(standardDeviationHeight) && double.IsNaN(standardDeviationPositionAndHeight))
            {
                return false;
            }

            // The result keeps MeanError at 1 so the Q diagonal holds variances directly, and all
            // correlations are dropped.
            quality.MeanError = 1.0;
            quality.Q12 = 0.0;
            quality.Q13 = 0.0;
            quality.Q23 = 0.0;
            quality.Q11 = quality.Q22 = quality.Q33 = double.NaN;

            if (!double.IsNaN(standardDeviationHeight))
            {
                quality.Q33 = standardDeviationHeight * standardDeviationHeight;
            }

            if (!double.IsNaN(standardDeviationPosition))
            {
                // Horizontal variance is split evenly between X and Y so that Q11 + Q22 equals the
                // squared position deviation, matching ComputeCoordinateQuality. Example: position
                // 2 gives Q11 = Q22 = 2.
                quality.Q11 = quality.Q22 = standardDeviationPosition * standardDeviationPosition / 2.0;
            }

            // A given combined deviation only fills components that are still NaN; it never
            // overrides explicit position or height values.
            if (double.IsNaN(standardDeviationPositionAndHeight))
            {
                return true;
            }

            totalDeviation = standardDeviationPositionAndHeight * standardDeviationPositionAndHeight;

            if (double.IsNaN(quality.Q33))
            {
                if (double.IsNaN(quality.Q11))
                {
                    // With only the combined deviation given, it is spread evenly over three axes.
                    // Example: combined 3 gives total 9, Q33 = 3, then Q11 = Q22 = 3.
                    quality.Q33 = totalDeviation / 3.0;
                }
                else
                {
                    // The height variance is the remainder of the total; if position already
                    // exceeds the combined value this goes negative, and later square roots give
                    // NaN.
                    quality.Q33 = totalDeviation - quality.Q11 - quality.Q22;
                }
            }

            if (double.IsNaN(quality.Q11))
            {
                // Runs after height is settled, so Q33 is known here whichever branch set it.
                quality.Q11 = quality.Q22 = (totalDeviation - quality.Q33) / 2.0;
            }

            return true;
        }

        /// <summary>
        /// The update from standard deviations.
        /// </summary>
        /// <param name="quality">
        /// The quality parameter.
        /// </param>
        /// <param name="standardDeviationX">
        /// The standard deviation X value.
        /// </param>
        /// <param name="standardDeviationY">
        /// The standard deviation Y value.
        /// </param>
        /// <param name="standardDeviationZ">
        /// The standard deviation Z value.
        /// </param>
        /// <returns>
        /// The update from standard deviations.
        /// </returns>
        public static bool UpdateFromStandardDeviations(this IQuality quality, double standardDeviationX, double standardDeviationY, double standardDeviationZ)
        {
            if (quality == null)
            {
                return false;
            }

            if (double.IsNaN(standardDeviationX) && double.IsNaN(standardDeviationY) && double.IsNaN(standardDeviationZ))
            {
                return false;
            }

            quality.MeanError = 1.0;
            // Missing axes become variance 0 rather than NaN, so later computations treat them as
            // exact instead of unknown.
            quality.Q11 = !double.IsNaN(standardDeviationX) ? standardDeviationX * standardDeviationX : 0.0;
            quality.Q12 = 0.0;
            quality.Q13 = 0.0;
            quality.Q22 = !double.IsNaN(standardDeviationY) ? standardDeviationY * standardDeviationY : 0.0;
            quality.Q23 = 0.0;
            quality.Q33 = !double.IsNaN(standardDeviationZ) ? standardDeviationZ * standardDeviationZ : 0.0;
            return true;
        }
    }
}
