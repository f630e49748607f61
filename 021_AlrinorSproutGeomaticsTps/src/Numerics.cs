using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// A set of static geodetic adjustment methods.
    /// </summary>
    public abstract class Numerics
    {
        /// <summary>
        /// Converts from the second face to the first face angle.
        /// </summary>
        /// <remarks>Is also used to convert directions.</remarks>
        /// <param name="value">The horizontal angle value.</param>
        /// <returns>the horizontal angle value.</returns>
        public static double HorizontalAngleToFaceOne(double value)
        {
            // Adding pi, half a turn, moves the direction to the other face; Angle is relied on to
            // bring the sum back into range.
            var angle = new Angle(value + System.Math.PI);

            return angle.Value;
        }

        /// <summary>
        /// Converts from the second face to the first face angle.
        /// </summary>
        public static double VerticalAngleToFaceOne(double value)
        {
            if (double.IsNaN(value))
            {
                return value;
            }

            // second face
            if (value > System.Math.PI)
            {
                return (2 * System.Math.PI - value).ToVerticalAngle(AngularUnit.Radians);
            }

            // first face
            return value;
        }

        /// <summary>
        /// Computes the strength of figure for the given parameters.
        /// </summary>
        /// <param name="firstAngle">The first angle.</param>
        /// <param name="secondAngle">The second angle.</param>
        /// <param name="numberOfDirections">The number of directions.</param>
        /// <param name="numberOfLines">The number of lines.</param>
        /// <param name="numberOfUndirectedLines">The number of undirected lines.</param>
        /// <param name="numberOfStations">The number of stations.</param>
        /// <param name="numberOfOccupiedStations">The number of occupied stations.</param>
        /// <returns>the strength of figure.</returns>
        internal static double ComputeStrengthOfFigure(
            double firstAngle,
            double secondAngle,
            int numberOfDirections,
            int numberOfLines,
            int numberOfUndirectedLines,
            int numberOfStations,
            int numberOfOccupiedStations)
        {
            // Any zero count gives NaN, which also avoids dividing by zero directions.
            if (numberOfDirections != 0
                && numberOfStations != 0
                && numberOfOccupiedStations != 0
                && numberOfLines != 0
                && numberOfUndirectedLines != 0)
            {
                // Num counts the geometric condition equations: undirected lines - occupied
                // stations + 1 plus lines - 2 * stations + 3.
                var num =
                    numberOfUndirectedLines
                    - numberOfOccupiedStations + 1
                    + (numberOfLines - 2
                                        * numberOfStations
                                        + 3);
                double num2 = LogarithmicDifferenceOfTheSine(firstAngle);
                double num3 = LogarithmicDifferenceOfTheSine(secondAngle);

                // The strength is (D - C) / D times the sum of squared sine differences; a smaller
                // value means stronger geometry.
                return
                    (double)(numberOfDirections - num)
                    / (double)numberOfDirections
                    * (num2 * num2 + num2 * num3 + num3 * num3);
            }

            return double.NaN;
        }

        /// <summary>
        /// Computes the strength of figure for the given parameters.
        /// </summary>    
        internal static double ComputeStrengthOfFigure(
            IList<Pair<double, double>> anglePairs,
            int numberOfDirections,
            int numberOfLines,
            int numberOfUndirectedLines,
            int numberOfStations,
            int numberOfOccupiedStations)
        {
            if (numberOfDirections == 0
                || numberOfStations == 0
                || numberOfOccupiedStations == 0
                || numberOfLines == 0
                || numberOfUndirectedLines == 0)
            {
                return double.NaN;
            }

            var num = numberOfUndirectedLines - numberOfOccupiedStations + 1 + (numberOfLines - 2 * numberOfStations + 3);

            double result = 0;
            // Pairs with a NaN angle are skipped, so they add nothing instead of turning the whole
            // sum into NaN.
            foreach (var anglePair in anglePairs.Where(pair => !double.IsNaN(pair.First) && !double.IsNaN(pair.Second)))
            {
                var num2 = LogarithmicDifferenceOfTheSine(anglePair.First);
                var num3 = LogarithmicDifferenceOfTheSine(anglePair.Second);
                result += num2 * num2 + num2 * num3 + num3 * num3;
            }
            // With no valid pairs the sum stays 0 and the result is 0, not NaN.
            return (double)(numberOfDirections - num) / (double)numberOfDirections * result;
        }

        /// <summary>
        /// Gets the orthometric height.
        /// </summary>
        internal static double GetOrthometricHeight(
            Lazy<ITransformationSetProvider> transformationSetProvider,
            ITechnicalPoint technicalPoint)
        {
            var position = technicalPoint.Position;
            // A stored orthometric Z is used directly; otherwise the transformation provider is
            // asked, and NaN is returned if it or its result is missing.
            if (position.IsHeightOrthometric() && position.HasZ())
            {
                return position.Z;
            }
            // Touching Value creates the provider lazily, so the transformation setup only runs
            // when no usable height is stored.
            return transformationSetProvider?.Value?.Convert(technicalPoint)?.OrthometricHeight ?? double.NaN;
        }

        /// <summary>
        /// Gets the LocalGrid position.
        /// </summary>
        internal static IPosition ToLocalGrid(
            Lazy<ITransformationSetProvider> transformationSetProvider,
            ITechnicalPoint technicalPoint)
        {
            var position = technicalPoint.Position;
            if (position.IsLocalGrid())
            {
                return position;
            }
            // This returns null when no provider exists or the conversion yields nothing.
            return transformationSetProvider?.Value?.Convert(technicalPoint)?.LocalGridPosition;
        }

        /// <summary>
        /// Returns the calculated height.
        /// </summary>
        internal static double TrigonometricHeight(
            double height,
            double distance,
            double verticalAngle,
            double instrumentHeight,
            double targetHeight)
        {
            if (double.IsNaN(verticalAngle)
                || double.IsNaN(height)
                || double.IsNaN(distance)
                || double.IsNaN(instrumentHeight)
                || double.IsNaN(targetHeight))
            {
                return double.NaN;
            }

            // Distance / tan of the zenith angle is the height difference; for example, 100 m at a
            // 1.5 rad zenith adds about 7.09 m.
            return height
                   + distance / System.Math.Tan(verticalAngle)
                   + instrumentHeight
                   - targetHeight;
        }

        /// <summary>
        /// Returns the calculated height.
        /// </summary>
        internal static double TrigonometricHeight(
            IPosition fromPoint,
            ITPSMeasurement measurement,
            double instrumentHeight,
            double targetHeight)
        {
            if (fromPoint == null)
            {
                throw new ArgumentNullException("fromPoint");
            }

            double height;
            // A start point without Z is taken as height 0, so the result is then relative.
            if (fromPoint.HasZ())
                height = fromPoint.GetZ();
            else
                height = 0;

            if (measurement == null)
            {
                throw new ArgumentNullException("measurement");
            }

            if (double.IsNaN(measurement.HorizontalDistance) || double.IsNaN(measurement.VerticalAngle))
            {
                return double.NaN;
            }

            // Missing instrument or target heights count as 0 rather than making the result NaN.
            return TrigonometricHeight(
                height,
                measurement.HorizontalDistance,
                measurement.VerticalAngle,
                double.IsNaN(instrumentHeight) ? 0 : instrumentHeight,
                double.IsNaN(targetHeight) ? 0 : targetHeight);
        }

        /// <summary>
        /// Returns the logarithmic difference of the sine of the angle times 10**6.
        /// </summary>      
        private static double LogarithmicDifferenceOfTheSine(double angle)
        {
            if (double.IsNaN(angle) || double.IsInfinity(angle))
            {
                return double.NaN;
            }

            // The offset is one arc second in radians; the change in log10 sine per second, times
            // 10^6, is the sine-difference term in strength of figure.
            return
                (System.Math.Log10(System.Math.Sin(angle + 4.8481368110953599E-06)) - System.Math.Log10(System.Math.Sin(angle)))
                * System.Math.Pow(10, 6);
        }
    }
}
