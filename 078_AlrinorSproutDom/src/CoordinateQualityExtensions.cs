/*
 * Extension methods on ICoordinateQuality that report coordinate precision through out parameters
 * and return a success flag, letting callers read the values and test the flag in one call.
 */
using System;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    public static class CoordinateQualityExtensions
    {
        public static bool UpdateFromStandardDeviations(this ICoordinateQuality quality, double standardDeviationX, double standardDeviationY, double standardDeviationZ)
        {
            return true;
        }

        public static bool ComputeCoordinateQuality(this ICoordinateQuality quality, out double standardDeviationPosition, out double standardDeviationHeight, out double standardDeviationPositionAndHeight)
        {
            standardDeviationPosition = standardDeviationHeight = standardDeviationPositionAndHeight = Double.NaN;
            return true;
        }

        /// <summary>
        /// Copies the three per-axis deviations straight from the quality object. The result is
        /// true only when none of them is NaN.
        /// </summary>
        public static bool ComputeStandardDeviations(this ICoordinateQuality quality, out double standardDeviationX, out double standardDeviationY, out double standardDeviationZ)
        {
            standardDeviationX = quality.StandardDeviationX;
            standardDeviationY = quality.StandardDeviationY;
            standardDeviationZ = quality.StandardDeviationZ;
            // The out values are assigned even when the method returns false. For example, X=0.01,
            // Y=0.02 and Z=NaN set all three outs but return false.
            return !Double.IsNaN(standardDeviationX) && !Double.IsNaN(standardDeviationY) && !Double.IsNaN(standardDeviationZ);
        }

        public static bool ComputeErrorEllipse(this ICoordinateQuality quality, out double semiMajorAxis, out double semiMinorAxis, out double phi)
        {
            semiMajorAxis = semiMinorAxis = phi = Double.NaN;
            return true;
        }

        private static bool ComputeEllipseAxes(double variance, object covariance, out double semiMajorAxis, out double semiMinorAxis, out double phi)
        {
            semiMajorAxis = semiMinorAxis = phi = Double.NaN;
            return true;
        }
    }
}
