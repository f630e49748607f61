using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.Math
{
    internal static partial class CoordinateConversionUtils
    {
        /// <summary>
        /// Converts to the local grid; the guard only keeps the native coordinate system active,
        /// the managed conversion goes through the transformation set provider.
        /// </summary>
        internal static unsafe IPosition ToLocalGrid(CvtActiveCoordSystemGuard* cvtActiveCoordSystemGuard,
            ITransformationSetProvider transformationSetProvider, DataSourcedPosition dataSourcedPosition)
        {
            return ToLocalGrid(transformationSetProvider, dataSourcedPosition);
        }

        /// <summary>
        /// Converts to WGS84 Cartesian on a copy. A missing height counts as zero when
        /// <paramref name="ignoreMissingHeight"/> is set, else the result is null.
        /// </summary>
        internal static IPosition ToWGS84Cartesian(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition, bool ignoreMissingHeight)
        {
            IPosition ellipsoidal = ToWGS84Ellipsoidal(transformationSetProvider, dataSourcedPosition);
            if (ellipsoidal == null)
            {
                return null;
            }

            Position position = new Position(ellipsoidal);
            if (double.IsNaN(position.Z))
            {
                if (!ignoreMissingHeight)
                {
                    return null;
                }

                position.Z = 0.0;
            }

            return position.ConvertWGS84EllipsoidalToCartesian() ? position : null;
        }
    }
}
