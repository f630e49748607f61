/*
 * Works out station and offset on a circular arc in both directions: from a point to its base on
 * the arc, its distance along the arc and its offset to the right, and from a distance and an
 * offset back to a point. Each entry first converts its positions to grid coordinates and fails if
 * any conversion yields null. The arc is given either by start, end, radius and direction, or by
 * three points on the circle. Once the centre is found, ComputeBase or ComputeOffset measures from
 * the start point's azimuth around that centre, so both directions agree for the same arc. All
 * results have NaN heights.
 */
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using IDataSource = Alrinor.Sprout.Dom.IDataSource;
using IPosition = Alrinor.Sprout.Dom.IPosition;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class CogoArcCalculation
    {
        /// <summary>Centre of the arc from its start, end, radius and direction (the shorter arc).</summary>
        private static bool TryGetCenter(IPosition first, IPosition second, double radius, bool isClockwise, out double centerX, out double centerY)
        {
            // Outputs stay NaN unless a centre is found, so a false result leaves no half-set
            // values.
            centerX = centerY = double.NaN;
            var halfChord = Numerics.ComputeDistance(first.X, first.Y, second.X, second.Y) / 2d;
            // Fails for a non-positive radius, coincident ends, or a chord longer than the
            // diameter. Example: ends 6 apart with radius 5 give a half chord of 3 and a rise of
            // 4; a radius of 2.9 fails because 3 > 2.9.
            if (radius <= 0d || halfChord <= 0d || halfChord > radius)
            {
                return false;
            }
            // A clockwise arc turns right, so its centre lies right of the chord.
            var rise = System.Math.Sqrt(radius * radius - halfChord * halfChord);
            // Goes half the chord along the chord's azimuth to reach its midpoint, with the rise
            // as the sideways offset. With ends (0,0) and (6,0) and radius 5, the centre lies 4
            // away from (3,0).
            CogoGeometry.Polar(first.X, first.Y, CogoGeometry.Azimuth(first.X, first.Y, second.X, second.Y), halfChord, isClockwise ? rise : -rise, out centerX, out centerY);
            return true;
        }

        private static bool ComputeBase(IPosition first, double centerX, double centerY, double radius, bool isClockwise, IPosition offset, out IPosition basePosition, out double arcDistance, out double offsetRight)
        {
            basePosition = null;
            arcDistance = offsetRight = double.NaN;
            var distance = Numerics.ComputeDistance(centerX, centerY, offset.X, offset.Y);
            // An offset point on the centre has no azimuth from it, so no base can be found.
            if (distance <= 0d)
            {
                return false;
            }
            var startAzimuth = CogoGeometry.Azimuth(centerX, centerY, first.X, first.Y);
            var offsetAzimuth = CogoGeometry.Azimuth(centerX, centerY, offset.X, offset.Y);
            // The sweep runs from the start azimuth to the offset point's azimuth in the arc's own
            // turning direction, which is why the subtraction flips with isClockwise.
            var sweep = isClockwise ? offsetAzimuth - startAzimuth : startAzimuth - offsetAzimuth;
            // The C# remainder keeps the sign of the dividend, so the value is reduced by 2π,
            // shifted up by 2π and reduced again to land in [0, 2π). Example: a sweep of -0.2
            // becomes 2π - 0.2, about 6.083, so a point just behind the start is measured almost a
            // full turn along the arc.
            sweep = (sweep % (2d * System.Math.PI) + 2d * System.Math.PI) % (2d * System.Math.PI);
            // Arc length is the angle times the radius: a quarter turn on radius 5 gives about
            // 7.854.
            arcDistance = sweep * radius;
            // Right of a clockwise arc is towards the centre.
            offsetRight = isClockwise ? radius - distance : distance - radius;
            // The base is the point where the ray from the centre through the offset point meets
            // the circle.
            CogoGeometry.Polar(centerX, centerY, offsetAzimuth, radius, 0d, out var x, out var y);
            basePosition = CogoGeometry.Create(x, y, double.NaN);
            return true;
        }

        private static bool ComputeOffset(IPosition first, double centerX, double centerY, double radius, bool isClockwise, double arcDistance, double offsetRight, out IPosition offsetPosition)
        {
            // The inverse of ComputeBase: 7.854 along radius 5 is π/2, which is added to the start
            // azimuth on a clockwise arc and subtracted otherwise.
            var angle = arcDistance / radius;
            var azimuth = CogoGeometry.Azimuth(centerX, centerY, first.X, first.Y) + (isClockwise ? angle : -angle);
            // Reverses the offset rule of ComputeBase: on a clockwise arc of radius 5, an offset
            // of 2 puts the point 5 - 2 = 3 from the centre.
            CogoGeometry.Polar(centerX, centerY, azimuth, isClockwise ? radius - offsetRight : radius + offsetRight, 0d, out var x, out var y);
            offsetPosition = CogoGeometry.Create(x, y, double.NaN);
            // Always succeeds once a centre is known.
            return true;
        }

        internal static bool ComputeArcBasePosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, double radius, bool isClockwise, IDataSource offsetDataSource, IPosition offsetPosition, CogoDistanceKind cogoDistanceKind, out IPosition basePosition, out IPosition centerPosition, out double arcDistance, out double offsetRight)
        {
            basePosition = centerPosition = null;
            arcDistance = offsetRight = double.NaN;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            var offset = CogoGeometry.ToGrid(transformationSetProvider, offsetDataSource, offsetPosition);
            // A null grid position means its conversion failed; the centre test runs last, so it
            // only ever sees converted points.
            if (first == null || second == null || offset == null || !TryGetCenter(first, second, radius, isClockwise, out var centerX, out var centerY))
            {
                return false;
            }
            // The centre is reported even when ComputeBase then fails, for example for an offset
            // point on the centre.
            centerPosition = CogoGeometry.Create(centerX, centerY, double.NaN);
            return ComputeBase(first, centerX, centerY, radius, isClockwise, offset, out basePosition, out arcDistance, out offsetRight);
        }

        internal static bool ComputeArcBasePosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, IDataSource thirdDataSource, IPosition thirdPosition, IDataSource offsetDataSource, IPosition offsetPosition, CogoDistanceKind cogoDistanceKind, out IPosition basePosition, out IPosition centerPosition, out double radius, out bool isClockwise, out double arcDistance, out double offsetRight)
        {
            basePosition = centerPosition = null;
            radius = arcDistance = offsetRight = double.NaN;
            isClockwise = false;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            var third = CogoGeometry.ToGrid(transformationSetProvider, thirdDataSource, thirdPosition);
            var offset = CogoGeometry.ToGrid(transformationSetProvider, offsetDataSource, offsetPosition);
            // Circumcenter also gives the turning direction through first, second and third, which
            // takes the place of the isClockwise argument of the other overload.
            if (first == null || second == null || third == null || offset == null || !CogoGeometry.Circumcenter(first, second, third, out var centerX, out var centerY, out isClockwise))
            {
                return false;
            }
            // The radius is the distance from the centre to the start point.
            radius = Numerics.ComputeDistance(centerX, centerY, first.X, first.Y);
            centerPosition = CogoGeometry.Create(centerX, centerY, double.NaN);
            return ComputeBase(first, centerX, centerY, radius, isClockwise, offset, out basePosition, out arcDistance, out offsetRight);
        }

        internal static bool ComputeArcOffsetPosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, double radius, bool isClockwise, double arcDistance, double offsetRight, CogoDistanceKind cogoDistanceKind, out IPosition offsetPosition)
        {
            offsetPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            if (first == null || second == null || !TryGetCenter(first, second, radius, isClockwise, out var centerX, out var centerY))
            {
                return false;
            }
            // Uses the same start-referenced centre as the matching base overload, so feeding the
            // base results back in returns the original point.
            return ComputeOffset(first, centerX, centerY, radius, isClockwise, arcDistance, offsetRight, out offsetPosition);
        }

        internal static bool ComputeArcOffsetPosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, IDataSource thirdDataSource, IPosition thirdPosition, double arcDistance, double offsetRight, CogoDistanceKind cogoDistanceKind, out IPosition offsetPosition)
        {
            offsetPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            var third = CogoGeometry.ToGrid(transformationSetProvider, thirdDataSource, thirdPosition);
            if (first == null || second == null || third == null || !CogoGeometry.Circumcenter(first, second, third, out var centerX, out var centerY, out var isClockwise))
            {
                return false;
            }
            // The radius is measured from the circumcentre to the start, as in the three-point
            // base overload, so the round trip stays consistent.
            return ComputeOffset(first, centerX, centerY, Numerics.ComputeDistance(centerX, centerY, first.X, first.Y), isClockwise, arcDistance, offsetRight, out offsetPosition);
        }
    }
}
