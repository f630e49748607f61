/*
 * Both methods work in the local grid relative to a line that starts at a first position and runs
 * along an azimuth. A base overload resolves an offset position into along and right distances and
 * returns the foot point on the line. A second overload derives the line's length and azimuth from
 * a second position and then delegates to the base overload. An inverse method rebuilds a position
 * from along and right distances on the line through two positions. Each method returns false when
 * a position cannot be brought into the grid.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class CogoLineSegmentCalculation
    {
        /// <summary>
        /// The horizontal distance is not used in the geometry; it is only passed through to
        /// lengthLine, so the azimuth alone fixes the line.
        /// </summary>
        internal static bool ComputeLineBasePosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, double horizontalDistance, double azimuth, IDataSource offsetDataSource, IPosition offsetPosition, CogoDistanceKind cogoDistanceKind, out IPosition basePosition, out double offsetLength, out double offsetRight, out double lengthLine, out double azimuthLine)
        {
            basePosition = null;
            // Every out value is set before any early return, so a caller that gets false always
            // sees null and NaN rather than stale numbers.
            offsetLength = offsetRight = lengthLine = azimuthLine = double.NaN;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var offset = CogoGeometry.ToGrid(transformationSetProvider, offsetDataSource, offsetPosition);
            if (first == null || offset == null)
            {
                return false;
            }
            // AlongAndRight splits the first-to-offset vector into a part along the azimuth and a
            // part square to it.
            CogoGeometry.AlongAndRight(first.X, first.Y, azimuth, offset.X, offset.Y, out offsetLength, out offsetRight);
            // A right offset of zero puts the point on the line itself, which gives the foot of
            // the perpendicular from the offset position; its height is left NaN.
            CogoGeometry.Polar(first.X, first.Y, azimuth, offsetLength, 0d, out var x, out var y);
            basePosition = CogoGeometry.Create(x, y, double.NaN);
            lengthLine = horizontalDistance;
            azimuthLine = azimuth;
            return true;
        }

        internal static bool ComputeLineBasePosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, IDataSource offsetDataSource, IPosition offsetPosition, CogoDistanceKind cogoDistanceKind, out IPosition basePosition, out double offsetLength, out double offsetRight, out double lengthLine, out double azimuthLine)
        {
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            // Two positions with the same X and Y give no direction, so no azimuth can be formed
            // and the method returns false.
            if (first == null || second == null || (first.X == second.X && first.Y == second.Y))
            {
                basePosition = null;
                offsetLength = offsetRight = lengthLine = azimuthLine = double.NaN;
                return false;
            }
            // The first position is passed in its original form, so the base overload converts it
            // to the grid a second time.
            return ComputeLineBasePosition(transformationSetProvider, firstDataSource, firstPosition, Numerics.ComputeDistance(first.X, first.Y, second.X, second.Y), CogoGeometry.Azimuth(first.X, first.Y, second.X, second.Y), offsetDataSource, offsetPosition, cogoDistanceKind, out basePosition, out offsetLength, out offsetRight, out lengthLine, out azimuthLine);
        }

        /// <summary>
        /// This is the inverse of the base computation: the same along and right values measured on
        /// the line from first to second land back on the offset position.
        /// </summary>
        internal static bool ComputeLineOffsetPosition(ITransformationSetProvider transformationSetProvider, IDataSource firstDataSource, IPosition firstPosition, IDataSource secondDataSource, IPosition secondPosition, double offsetLength, double offsetRight, CogoDistanceKind cogoDistanceKind, out IPosition offsetPosition)
        {
            offsetPosition = null;
            var first = CogoGeometry.ToGrid(transformationSetProvider, firstDataSource, firstPosition);
            var second = CogoGeometry.ToGrid(transformationSetProvider, secondDataSource, secondPosition);
            if (first == null || second == null || (first.X == second.X && first.Y == second.Y))
            {
                return false;
            }
            // The along distance runs toward the second position, and the right distance is taken
            // square to that direction.
            CogoGeometry.Polar(first.X, first.Y, CogoGeometry.Azimuth(first.X, first.Y, second.X, second.Y), offsetLength, offsetRight, out var x, out var y);
            offsetPosition = CogoGeometry.Create(x, y, double.NaN);
            return true;
        }
    }
}
