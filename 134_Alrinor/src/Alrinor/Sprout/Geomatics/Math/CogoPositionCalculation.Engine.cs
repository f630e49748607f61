using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class CogoPositionCalculation
    {
        /// <summary>
        /// Point by azimuth and horizontal distance (and right offset, NaN for none) from a position,
        /// in the local grid; the height follows from the height difference when both are known.
        /// </summary>
        internal static bool ComputePosition(ITransformationSetProvider transformationSetProvider, IDataSource fromDataSource, IPosition fromPosition, double azimuth, double horizontalDistance, double heightDifference, double offset, CogoDistanceKind cogoDistanceKind, out IPosition position)
        {
            position = null;
            var from = CogoGeometry.ToGrid(transformationSetProvider, fromDataSource, fromPosition);
            if (from == null || double.IsNaN(azimuth) || double.IsNaN(horizontalDistance))
            {
                return false;
            }
            CogoGeometry.Polar(from.X, from.Y, azimuth, horizontalDistance, double.IsNaN(offset) ? 0d : offset, out var x, out var y);
            position = CogoGeometry.Create(x, y, from.Z + heightDifference);
            return true;
        }
    }
}
