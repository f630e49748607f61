using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System;

namespace Alrinor.Sprout.Geomatics.Math
{
    internal static partial class CoordinateConversionUtils
    {
        internal static void ConvertGeodeticToCartesian(
            double latitude,
            double longitude,
            double height,
            double semiMajorAxis,
            double flattening,
            out double cartesianX,
            out double cartesianY,
            out double cartesianZ)
        {
            // Latitude and longitude are in radians, as Math.Sin and Math.Cos expect. Height and
            // the outputs use the unit of semiMajorAxis. Latitude 0, longitude 0 and height 0 give
            // X = a, Y = 0, Z = 0.
            double denom;

            // First eccentricity squared from flattening; with WGS84 f = 1/298.257223563, e² ≈
            // 0.00669438.
            double eSquared = 2 * flattening - flattening * flattening;
            double sinLat = System.Math.Sin(latitude);

            denom = System.Math.Sqrt(1.0 - sinLat * sinLat * eSquared);
            // denom now holds the prime vertical radius N = a / sqrt(1 - e² sin²φ). Z must be
            // computed before the next reassignment overwrites it.
            denom = semiMajorAxis / denom;
            // At a pole N(1 - e²) equals the semi-minor axis b, so Z = ±(b + h).
            cartesianZ = ((1.0 - eSquared) * denom + height) * sinLat;

            // Reused as the distance from the polar axis, (N + h)cos φ.
            denom = (denom + height) * System.Math.Cos(latitude);
            cartesianX = System.Math.Cos(longitude) * denom;
            cartesianY = System.Math.Sin(longitude) * denom;
        }

        internal static double OrthometricHeight(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition)
        {
            // dataSourcedPosition and its Position must not be null. A stored orthometric Z comes
            // first, then ellipsoidal height minus undulation (50 m - 30 m = 20 m), and only then
            // the provider. A NaN undulation counts as unknown. The result is NaN when no provider
            // is given or its conversion fails.
            IPosition position = dataSourcedPosition.Position;
            if (position.IsHeightOrthometric())
            {
                // Get the Z value directly
                return position.Z;
            }
            else if (position.IsHeightEllipsoidal() && !Double.IsNaN(position.Undulation))
            {
                // Compute orthometricHeight from ellipsoidal and undulation
                return position.Z - position.Undulation;
            }

            // Get the orthometric height via transformation set provider
            return transformationSetProvider != null ?
                transformationSetProvider.Convert(dataSourcedPosition.DataSource,
                        dataSourcedPosition.Position)?.OrthometricHeight ?? Double.NaN
                        : Double.NaN;
        }

        /// <summary>
        /// Convert a Position to another coordinate reference system.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="dataSourcedPosition">The data sourced position.</param>
        /// <param name="targetCRS">The target coordinate reference system</param>
        /// <returns></returns>
        internal static IPosition ToCRS(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition, ICoordinateReferenceSystem targetCRS)
        {
            // Without a provider no conversion is possible. The input is returned as the same
            // instance only when its CRS already equals the target; otherwise the result is null.
            if (transformationSetProvider == null)
            {
                // Without datum information, the position must already be correct CRS
                return dataSourcedPosition.Position?.CRS != null && targetCRS != null &&
                    CoordinateReferenceSystemMetadata.AreEqual(dataSourcedPosition.Position.CRS, targetCRS) ?
                    dataSourcedPosition.Position : null;
            }

            // Null when the provider cannot convert the position.
            return transformationSetProvider.Convert(dataSourcedPosition.DataSource,
                dataSourcedPosition.Position)?.ToCRS(targetCRS);
        }

        /// <summary>
        /// Converts a DataSourcedPosition to a LocalGrid position.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set file.</param>
        /// <param name="dataSourcedPosition">The data source position.</param>
        /// <returns>
        /// The local grid position or null if transformation fails.
        /// </returns>
        internal static IPosition ToLocalGrid(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition)
        {
            // Position is dereferenced here, so it must not be null. The same instance is
            // returned, not a copy.
            if (transformationSetProvider == null)
            {
                // Without datum information, the position must already be local grid position
                return dataSourcedPosition.Position.IsLocalGrid() ? dataSourcedPosition.Position : null;
            }

            return transformationSetProvider.Convert(dataSourcedPosition.DataSource,
                dataSourcedPosition.Position)?.LocalGridPosition;
        }
        
        /// <summary>
        /// Converts the given dataSourcedPosition to 3D vector
        /// </summary>
        /// <param name="cvtActiveCoordSystemGuard">The Cvt Active Coord System Guard.</param>
        /// <param name="transformationSetProvider">The Transformation Set Provider.</param>
        /// <param name="dataSourcedPosition">The data Source Position.</param>
        /// <returns></returns>
        internal static unsafe Vector3D ToVector3D(CvtActiveCoordSystemGuard* cvtActiveCoordSystemGuard, ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition)
        {
            // A result that does not implement IPoint3 makes the cast throw InvalidCastException.
            IPosition position = ToLocalGrid(cvtActiveCoordSystemGuard, transformationSetProvider, dataSourcedPosition);
            return Point3.ToVector3((IPoint3)position);
        }

        /// <summary>
        /// Converts a DataSourcedPosition to a WGS84 Ellipsoidal position.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set file.</param>
        /// <param name="dataSourcedPosition">The data source position.</param>
        /// <returns>
        /// The WGS84 Ellipsoidal position or null if transformation fails.
        /// </returns>
        internal static IPosition ToWGS84Ellipsoidal(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition)
        {
            // Without a provider only WGS84 input is accepted. Ellipsoidal input is returned as
            // the caller's own instance, Cartesian input is converted on a copy, and anything else
            // gives null.
            if (transformationSetProvider == null)
            {
                // Without datum information, the position must already be in wgs84
                if (!dataSourcedPosition.Position.IsWGS84())
                {
                    return null;
                }

                // We can only handle wgs84ellipsoidal or wgs84cartesian
                if (dataSourcedPosition.Position.IsWGS84Ellipsoidal())
                {
                    return dataSourcedPosition.Position;
                }

                if (!dataSourcedPosition.Position.IsWGS84Cartesian())
                {
                    return null;
                }

                // Make a copy so the caller's position is not destroyed
                Position v3d = new Position(dataSourcedPosition.Position);
                return v3d.ConvertWGS84CartesianToEllipsoidal() ? v3d : null;
            }

            return transformationSetProvider.Convert(dataSourcedPosition.DataSource,
                dataSourcedPosition.Position)?.WGS84EllipsoidalPosition;
        }

        /// <summary>
        /// Converts a DataSourcedPosition to a WGS84 Ellipsoidal Data Source position.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set file.</param>
        /// <param name="dataSourcedPosition">The data source position.</param>
        /// <returns>
        /// The WGS84 Ellipsoidal position or null if transformation fails.
        /// </returns>
        internal static DataSourcedPosition ToWGS84EllipsoidalDataSourcePosition(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition)
        {
            // The new position keeps the input's data source even though its coordinates are now
            // WGS84 ellipsoidal.
            IPosition position = ToWGS84Ellipsoidal(transformationSetProvider, dataSourcedPosition);
            return position != null ? new DataSourcedPosition(dataSourcedPosition.DataSource, position) : null;
        }

        /// <summary>
        /// Converts a DataSourcedPosition to a WGS84Cartesian position.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set file.</param>
        /// <param name="dataSourcedPosition">The data source position.</param>
        /// <returns>
        /// The WGS84Cartesian position or null if transformation fails.
        /// </returns>
        internal static IPosition ToWGS84Cartesian(ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition dataSourcedPosition)
        {
            return ToWGS84Cartesian(transformationSetProvider, dataSourcedPosition, false);
        }

        internal static ITransformationSet CreateLocalTransformationSet(ITransformationSetProvider
            transformationSetProvider, DataSourcedPosition[] dataSourcedPositions)
        {
            // Builds a Transverse Mercator conversion centred on the mean of the positions.
            // Returns null as soon as any position cannot be brought to WGS84 Cartesian.
            double cartX = 0.0, cartY = 0.0, cartZ = 0.0;
            int index;

            for (index = 0; index < dataSourcedPositions.Length; index++)
            {
                DataSourcedPosition dataSourcedPosition = dataSourcedPositions[index];
                IPosition wgs84Position = ToWGS84Cartesian(transformationSetProvider, dataSourcedPosition, true);
                if (wgs84Position == null)
                {
                    return null;
                }

                cartX += wgs84Position.GetX();
                cartY += wgs84Position.GetY();
                cartZ += wgs84Position.GetZ();
            }

            // Find the average cartesian values
            double count = dataSourcedPositions.Length;
            // Averaging in Cartesian space avoids the longitude wrap: 179° and -179° average to
            // near 180°, where averaging degrees would give 0°. The mean lies slightly below the
            // ellipsoid surface, and only its latitude and longitude are used. An empty array
            // divides 0 by 0 and gives NaN.
            Position position = new Position(CoordinateReferenceSystem.WGS84Cartesian,
                cartX / count, cartY / count, cartZ / count,
                DimensionKind.XYZ);

            // Convert to ellipsoid to get the longitude Node and latitude Node
            if (!position.ConvertWGS84CartesianToEllipsoidal())
            {
                return null;
            }

            // Create a custom TM projection with center Node theLatitude, and theLongitude
            TransverseMercator tmProjection = new TransverseMercator
            {
                FalseE = 0,
                FalseN = 0,
                Scale = 1.0,
                Phi0 = position.GetX(),
                Lambda0 = position.GetY(),
                ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
            };

            // The projection reads X as latitude and Y as longitude of the converted position.
            // Zero false easting and northing with scale 1 put the mean point at grid origin (0,
            // 0) with no scale reduction on the central meridian.
            IProjection projection = new Projection()
            {
                ProjectionParam = tmProjection
            };

            // The set converts on the WGS84 ellipsoid with WGS84 as its target datum.
            ITransformationSet result = new TransformationSet()
            {
                TransformationSetKind = TransformationSetKind.None,
                Ellipsoid = Ellipsoid.WGS84Ellipsoid,
                Projection = projection,
                TargetDatum = GeodeticDatumKind.WGS84
            };

            return result;
        }
    }
}
