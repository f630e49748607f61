/*
 * Computes planar intersections in the local grid: two lines given by point pairs or by point and
 * azimuth, a line with a circle, two circles, and a least-squares forward intersection of
 * total-station rays. Every routine first converts its inputs with CogoGeometry.ToGrid and fails
 * when any conversion gives null. It then shifts start points sideways with CogoGeometry.Polar,
 * solves for the crossing and builds results through CogoGeometry.Create. Results carry a NaN
 * height, except the forward intersection, which derives one from vertical angles. Offset treats a
 * NaN offset as zero.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class CogoIntersectionCalculation
    {
        /// <summary>
        /// Crossing of the line through the first two positions with the line through the last two,
        /// each shifted right by its offset. Without extendLine the crossing must lie on both
        /// segments, within the threshold.
        /// </summary>
        internal static bool ComputeIntersectionLineAndLine(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, double firstLineOffset, IDataSource thirdDataSource, IPosition thirdPosition, IDataSource fourthDataSource, IPosition fourthPosition, double secondLineOffset, bool extendLine, CogoDistanceKind cogoDistanceKind, double thresholdPosition, out IPosition intersectionPosition)
        {
            intersectionPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            var third = CogoGeometry.ToGrid(transformationSetProvider, thirdDataSource, thirdPosition);
            var fourth = CogoGeometry.ToGrid(transformationSetProvider, fourthDataSource, fourthPosition);
            if (first == null || second == null || third == null || fourth == null)
            {
                return false;
            }
            var firstAzimuth = CogoGeometry.Azimuth(first.X, first.Y, second.X, second.Y);
            var secondAzimuth = CogoGeometry.Azimuth(third.X, third.Y, fourth.X, fourth.Y);
            // Zero along and the offset across move each line's start point perpendicular to its
            // own azimuth, so each shifted line stays parallel to the original.
            CogoGeometry.Polar(first.X, first.Y, firstAzimuth, 0d, Offset(firstLineOffset), out var x1, out var y1);
            CogoGeometry.Polar(third.X, third.Y, secondAzimuth, 0d, Offset(secondLineOffset), out var x2, out var y2);
            // t and s are then used as distances along each line from its shifted start, as the
            // range check and the Polar call below show.
            if (!CogoGeometry.CrossLines(x1, y1, firstAzimuth, x2, y2, secondAzimuth, out var t, out var s))
            {
                return false;
            }
            if (!extendLine)
            {
                var firstLength = Numerics.ComputeDistance(first.X, first.Y, second.X, second.Y);
                var secondLength = Numerics.ComputeDistance(third.X, third.Y, fourth.X, fourth.Y);
                // Example: with a first segment 100 long and a threshold of 0.01, any t from -0.01
                // to 100.01 is accepted.
                if (t < -thresholdPosition || t > firstLength + thresholdPosition || s < -thresholdPosition || s > secondLength + thresholdPosition)
                {
                    return false;
                }
            }
            // The crossing is rebuilt from the first line alone, at distance t.
            CogoGeometry.Polar(x1, y1, firstAzimuth, t, 0d, out var x, out var y);
            intersectionPosition = CogoGeometry.Create(x, y, double.NaN);
            return true;
        }

        /// <summary>
        /// Crossing of two lines given by position and azimuth; without extendLine only ahead of
        /// both positions.
        /// </summary>
        internal static bool ComputeIntersectionLineAndLine(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, double firstAzimuth, double firstOffset, IDataSource secondDataSource, IPosition secondPosition, double secondAzimuth, double secondOffset, bool extendLine, CogoDistanceKind cogoDistanceKind, out IPosition intersectionPosition)
        {
            intersectionPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            if (first == null || second == null)
            {
                return false;
            }
            CogoGeometry.Polar(first.X, first.Y, firstAzimuth, 0d, Offset(firstOffset), out var x1, out var y1);
            CogoGeometry.Polar(second.X, second.Y, secondAzimuth, 0d, Offset(secondOffset), out var x2, out var y2);
            // Without extendLine both distances must be non-negative, so the crossing lies ahead
            // of each start point in its azimuth direction; there is no upper bound because these
            // lines have no end point.
            if (!CogoGeometry.CrossLines(x1, y1, firstAzimuth, x2, y2, secondAzimuth, out var t, out var s) || (!extendLine && (t < 0d || s < 0d)))
            {
                return false;
            }
            CogoGeometry.Polar(x1, y1, firstAzimuth, t, 0d, out var x, out var y);
            intersectionPosition = CogoGeometry.Create(x, y, double.NaN);
            return true;
        }

        /// <summary>
        /// Crossings of a line (position, azimuth, right offset) with a circle, nearer one first;
        /// without extendLine only those ahead of the line's position.
        /// </summary>
        internal static bool ComputeIntersectionLineAndCircle(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, double azimuth, double offset, IDataSource secondDataSource, IPosition secondPosition, double radius, bool extendLine, CogoDistanceKind cogoDistanceKind, out IPosition firstIntersectionPosition, out IPosition secondIntersectionPosition)
        {
            firstIntersectionPosition = secondIntersectionPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var center = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            if (first == null || center == null)
            {
                return false;
            }
            // Only the line's start is shifted by the offset; the circle centre is not.
            CogoGeometry.Polar(first.X, first.Y, azimuth, 0d, Offset(offset), out var x0, out var y0);
            // t1 and t2 are distances along the line from the shifted start.
            if (!CogoGeometry.CrossLineCircle(x0, y0, azimuth, center.X, center.Y, radius, out var t1, out var t2))
            {
                return false;
            }
            var found = new List<IPosition>();
            foreach (var t in new[] { t1, t2 })
            {
                // Example: t1 = -3 and t2 = 5 without extendLine keep only the crossing at 5,
                // which becomes the first output while the second stays null.
                if (extendLine || t >= 0d)
                {
                    CogoGeometry.Polar(x0, y0, azimuth, t, 0d, out var x, out var y);
                    found.Add(CogoGeometry.Create(x, y, double.NaN));
                }
            }
            firstIntersectionPosition = found.FirstOrDefault();
            secondIntersectionPosition = found.Skip(1).FirstOrDefault();
            // Success needs at least one kept crossing.
            return firstIntersectionPosition != null;
        }

        /// <summary>
        /// Crossings of two circles: first the one right of the line from the first to the second
        /// centre, then the one left of it.
        /// </summary>
        internal static bool ComputeIntersectionCircleAndCircle(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, double firstRadius, IDataSource secondDataSource, IPosition secondPosition, double secondRadius, CogoDistanceKind cogoDistanceKind, out IPosition firstIntersectionPosition, out IPosition secondIntersectionPosition)
        {
            firstIntersectionPosition = secondIntersectionPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            if (first == null || second == null)
            {
                return false;
            }
            var distance = Numerics.ComputeDistance(first.X, first.Y, second.X, second.Y);
            // Coincident centres give no defined crossing and would divide by zero below.
            if (distance <= 0d)
            {
                return false;
            }
            // along is the distance from the first centre to the foot of the common chord on the
            // centre line, and across is half the chord. Example: radii 5 and 5 with centres 6
            // apart give along (25 - 25 + 36) / 12 = 3 and across sqrt(25 - 9) = 4.
            var along = (firstRadius * firstRadius - secondRadius * secondRadius + distance * distance) / (2d * distance);
            var squared = firstRadius * firstRadius - along * along;
            // A negative value means the circles do not meet, either because they are too far
            // apart or because one lies inside the other.
            if (squared < 0d)
            {
                return false;
            }
            var across = System.Math.Sqrt(squared);
            var azimuth = CogoGeometry.Azimuth(first.X, first.Y, second.X, second.Y);
            CogoGeometry.Polar(first.X, first.Y, azimuth, along, across, out var x1, out var y1);
            // Tangent circles give across 0, so both outputs are the same point.
            CogoGeometry.Polar(first.X, first.Y, azimuth, along, -across, out var x2, out var y2);
            firstIntersectionPosition = CogoGeometry.Create(x1, y1, double.NaN);
            secondIntersectionPosition = CogoGeometry.Create(x2, y2, double.NaN);
            return true;
        }

        /// <summary>
        /// Forward intersection of the rays of total-station measurements from their oriented
        /// setups: the point nearest to all rays in the least-squares sense, with the azimuth
        /// residual of each ray; heights come from the vertical angles and are combined by the
        /// height calculation kind (average when none is chosen).
        /// </summary>
        internal static bool ComputeMultipleForwardIntersection(ITransformationSetProvider transformationSetProvider, IEnumerable<ITPSMeasurement> tpsMeasurements, IList<TPSMeasurementFlags> measurementFlags, bool useMajorityZStrategy, CogoHeightCalculationKind cogoHeightCalculationKind, out IPosition intersectionPosition, out IList<double> azimuthResiduals, out IList<double> heightResiduals)
        {
            intersectionPosition = null;
            azimuthResiduals = null;
            heightResiduals = null;
            if (tpsMeasurements == null)
            {
                return false;
            }
            var measurements = tpsMeasurements.ToList();
            var rays = new List<double[]>();
            var heights = new List<int>();
            // sxx, sxy and syy sum the outer products of each ray's unit normal, and bx and by sum
            // the normal times the ray's distance from the origin; solving this 2x2 system gives
            // the point with the least sum of squared perpendicular distances.
            double sxx = 0d, sxy = 0d, syy = 0d, bx = 0d, by = 0d;
            for (int i = 0; i < measurements.Count; i++)
            {
                var measurement = measurements[i];
                // A missing or short flags list counts as all flags clear.
                var flags = measurementFlags != null && i < measurementFlags.Count ? measurementFlags[i] : TPSMeasurementFlags.None;
                var setup = measurement?.Source as ITPSInstrumentSetup;
                // A setup not yet stored has no setup position; its station point stands for it.
                var station = setup == null ? null : CogoGeometry.ToGrid(transformationSetProvider, setup.TechnicalPoint?.DataSource, setup.SetupPosition ?? setup.TechnicalPoint?.Position as IPosition);
                // Measurements without a setup station, with a disabled horizontal angle, or with
                // no horizontal angle or orientation are skipped and add nothing to the sums.
                if (station == null || (flags & TPSMeasurementFlags.DisabledHorizontalAngle) != 0 || double.IsNaN(measurement.HorizontalAngle) || double.IsNaN(setup.OrientationAzimuth))
                {
                    continue;
                }
                // Face-2 readings are reduced to face 1 by subtracting pi from the horizontal
                // angle and, below, by taking 2pi minus the vertical angle.
                var direction = measurement.IsFace2() ? measurement.HorizontalAngle - System.Math.PI : measurement.HorizontalAngle;
                var azimuth = setup.OrientationAzimuth + direction;
                // Each ray adds the projector onto its normal, so the sum is minimised over the
                // perpendicular distances to all rays.
                double nx = -System.Math.Sin(azimuth), ny = System.Math.Cos(azimuth);
                sxx += nx * nx; sxy += nx * ny; syy += ny * ny;
                // d is the ray's distance from the origin along its normal; every point p on the
                // ray satisfies n·p = d.
                var d = nx * station.X + ny * station.Y;
                bx += nx * d; by += ny * d;
                var zenith = measurement.IsFace2() ? 2d * System.Math.PI - measurement.VerticalAngle : measurement.VerticalAngle;
                var instrumentHeight = double.IsNaN(setup.InstrumentHeight) ? 0d : setup.InstrumentHeight;
                var usesHeight = (flags & TPSMeasurementFlags.DisabledVerticalAngle) == 0 && !double.IsNaN(zenith) && !double.IsNaN(station.Z);
                // Each ray stores x, y, azimuth, eye height and zenith in that order for the loop
                // below; the eye height is NaN when the vertical angle is disabled or missing, or
                // the station has no Z.
                rays.Add(new[] { station.X, station.Y, azimuth, usesHeight ? station.Z + instrumentHeight : double.NaN, zenith });
            }
            var determinant = sxx * syy - sxy * sxy;
            // At least two usable rays are needed, and nearly parallel rays drive the determinant
            // towards zero and fail.
            if (rays.Count < 2 || System.Math.Abs(determinant) < 1e-12)
            {
                return false;
            }
            // Cramer's rule applied to the system [sxx sxy; sxy syy] · p = [bx; by].
            var resultX = (syy * bx - sxy * by) / determinant;
            var resultY = (sxx * by - sxy * bx) / determinant;
            azimuthResiduals = new List<double>();
            var rayHeights = new List<double>();
            foreach (var ray in rays)
            {
                var residual = CogoGeometry.Azimuth(ray[0], ray[1], resultX, resultY) - ray[2];
                // Atan2 of sine and cosine wraps the residual into -pi to pi; for example, a raw
                // difference of 2pi - 0.01 becomes -0.01.
                azimuthResiduals.Add(System.Math.Atan2(System.Math.Sin(residual), System.Math.Cos(residual)));
                var distance = Numerics.ComputeDistance(ray[0], ray[1], resultX, resultY);
                // The height is the eye height plus horizontal distance over tan(zenith); for
                // example, a distance of 100 at zenith pi/4 adds 100, and a zenith of pi/2 adds
                // almost nothing.
                rayHeights.Add(double.IsNaN(ray[3]) ? double.NaN : ray[3] + distance / System.Math.Tan(ray[4]));
            }
            var valid = rayHeights.Where(h => !double.IsNaN(h)).ToList();
            var height = double.NaN;
            if (valid.Count > 0)
            {
                // Any kind other than Min and Max averages the heights.
                height = cogoHeightCalculationKind == CogoHeightCalculationKind.Min ? valid.Min()
                    : cogoHeightCalculationKind == CogoHeightCalculationKind.Max ? valid.Max()
                    : valid.Average();
                // heightResiduals stays null when no ray had a height; otherwise it has one entry
                // per ray, NaN for rays without a height.
                heightResiduals = rayHeights.Select(h => h - height).ToList();
            }
            // The position is returned even when its height is NaN.
            intersectionPosition = CogoGeometry.Create(resultX, resultY, height);
            return true;
        }

        private static double Offset(double offset)
        {
            return double.IsNaN(offset) ? 0d : offset;
        }
    }
}
