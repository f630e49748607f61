/*
 * Each point and the reference are converted through the transformation set provider. The
 * requested coordinate system is picked from each conversion, and the differences from the
 * reference are collected. Two results are built from the same differences: the first holds the
 * per-axis statistics and the parameters, the second the points and their raw differences. Any
 * conversion that yields no position aborts the whole series, so both results are null or both are
 * set.
 */
namespace Alrinor.Sprout.Geomatics.Math
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Geomatics.Contracts.Analysis;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Vector3D = Alrinor.Sprout.Math.Vector3D;

    /// <summary>
    /// Time series of a point: the differences of the repeated measurements of a point to a
    /// reference measurement, in one coordinate reference system, with their average, standard
    /// deviation and root mean square error.
    /// </summary>
    public sealed class TimeSeriesCalculation : ITimeSeriesCalculation
    {
        /// <summary>
        /// Fails (false, null results) without a usable transformation set provider, a reference
        /// or any point, or when a position cannot be converted.
        /// </summary>
        public bool TryCalculate(ITransformationSetProvider transformationSetProvider, ITechnicalPoint reference, IList<ITechnicalPoint> technicalPoints, ICoordinateReferenceSystem coordinateReferenceSystem, out ITimeSeriesPointResult timeSeriesPointResult, out ITimeSeriesPointKernelResult timeSeriesPointKernelResult)
        {
            timeSeriesPointResult = null;
            timeSeriesPointKernelResult = null;

            // A disposed provider is refused up front instead of being used for conversions.
            if (transformationSetProvider == null || transformationSetProvider.IsDisposed || reference == null || technicalPoints == null || technicalPoints.Count == 0)
            {
                return false;
            }

            // The reference is converted once, and every point is differenced against that single
            // position.
            var referencePosition = PositionIn(transformationSetProvider.Convert(reference), coordinateReferenceSystem);
            if (referencePosition == null)
            {
                return false;
            }

            var differences = new List<IPositionDifference>();
            foreach (var technicalPoint in technicalPoints)
            {
                var position = PositionIn(transformationSetProvider.Convert(technicalPoint), coordinateReferenceSystem);
                // One point that cannot be converted fails the whole series rather than being
                // skipped.
                if (position == null)
                {
                    return false;
                }

                // The difference runs from the reference to the point, so a positive DZ means the
                // point lies higher than the reference.
                differences.Add(Difference(referencePosition, position));
            }

            var count = differences.Count;
            // The average is the mean shift of the points relative to the reference on each axis.
            var average = new Vector3D(differences.Average(d => d.DX), differences.Average(d => d.DY), differences.Average(d => d.DZ));

            // Both spreads are taken about the average: the standard deviation over n - 1 (NaN
            // for a single sample), the root mean square error over n.
            double SumOfSquares(Func<IPositionDifference, double> axis, double mean) => differences.Sum(d => (axis(d) - mean) * (axis(d) - mean));
            // Worked example: DX values of 1 and 3 give an average of 2 and a sum of squares of 2.
            // That yields a standard deviation of sqrt(2/1) ≈ 1.414 and a root mean square error
            // of sqrt(2/2) = 1.
            var sumX = SumOfSquares(d => d.DX, average.X);
            var sumY = SumOfSquares(d => d.DY, average.Y);
            var sumZ = SumOfSquares(d => d.DZ, average.Z);

            // The start and end come from the points' own times; the reference's time is not
            // included.
            var statistics = new TimeSeriesPointStatistics
            {
                Reference = reference,
                StartDateTime = technicalPoints.Min(p => p.DateTime),
                EndDateTime = technicalPoints.Max(p => p.DateTime),
                NumberOfSamples = count,
                Average = average,
                StandardDeviation = count > 1
                    ? new Vector3D(System.Math.Sqrt(sumX / (count - 1)), System.Math.Sqrt(sumY / (count - 1)), System.Math.Sqrt(sumZ / (count - 1)))
                    : new Vector3D(double.NaN),
                RootMeanSquareError = new Vector3D(System.Math.Sqrt(sumX / count), System.Math.Sqrt(sumY / count), System.Math.Sqrt(sumZ / count)),
            };

            // Only the coordinate system is stored as a parameter; the reference is held in the
            // statistics.
            timeSeriesPointResult = new TimeSeriesPointResult
            {
                Parameter = new TimeSeriesPointParameter { CRS = coordinateReferenceSystem },
                Statistics = statistics,
            };
            timeSeriesPointKernelResult = new TimeSeriesPointKernelResult
            {
                Reference = reference,
                TechnicalPoints = technicalPoints.ToList(),
                PositionDifferences = differences,
            };
            return true;
        }

        /// <summary>
        /// The horizontal distance uses X and Y only, and the slope distance adds DZ.
        /// HeightDifference always equals DZ.
        /// </summary>
        private static PositionDifference Difference(IPosition from, IPosition to)
        {
            var dx = to.X - from.X;
            var dy = to.Y - from.Y;
            var dz = to.Z - from.Z;
            var horizontalDistance = System.Math.Sqrt((dx * dx) + (dy * dy));
            return new PositionDifference
            {
                DX = dx,
                DY = dy,
                DZ = dz,
                HorizontalDistance = horizontalDistance,
                SlopeDistance = System.Math.Sqrt((horizontalDistance * horizontalDistance) + (dz * dz)),
                HeightDifference = dz,
            };
        }

        /// <summary>
        /// The converted position in the requested system; the local grid for any other system.
        /// </summary>
        private static IPosition PositionIn(ICoordinateTransformationResult result, ICoordinateReferenceSystem coordinateReferenceSystem)
        {
            if (result == null)
            {
                return null;
            }

            // Each coordinate system is compared with object.Equals, so the match relies on the
            // system's own equality.
            if (Equals(coordinateReferenceSystem, CoordinateReferenceSystem.LocalCartesian))
            {
                return result.LocalCartesianPosition;
            }

            if (Equals(coordinateReferenceSystem, CoordinateReferenceSystem.LocalEllipsoid))
            {
                return result.LocalEllipsoidalPosition;
            }

            if (Equals(coordinateReferenceSystem, CoordinateReferenceSystem.WGS84Cartesian))
            {
                return result.WGS84CartesianPosition;
            }

            if (Equals(coordinateReferenceSystem, CoordinateReferenceSystem.WGS84))
            {
                return result.WGS84EllipsoidalPosition;
            }

            // Any system not matched above, including the local grid itself, falls back to the
            // local grid position.
            return result.LocalGridPosition;
        }
    }
}
