using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using static System.Math;

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// The calculations of <see cref="Numerics"/> that ran in the geodetic math engine.
    /// </summary>
    public static partial class Numerics
    {
        /// <summary>
        /// Computes grid azimuth, distance and zenith between two grid positions (X northing,
        /// Y easting) using the given heights; a NaN height gives the horizontal distance only.
        /// </summary>
        public static bool ComputeAzimuthDistanceZenith(IPosition startPosition, IPosition endPosition, double heightStart, double heightEnd, out double distance, out double azimuth, out double zenith)
        {
            distance = double.NaN;
            azimuth = double.NaN;
            zenith = double.NaN;
            if (startPosition == null || endPosition == null || !startPosition.HasXY() || !endPosition.HasXY())
            {
                return false;
            }

            ComputeGridAzimuthDistanceZenith(startPosition.X, startPosition.Y, heightStart, endPosition.X, endPosition.Y, heightEnd, out distance, out azimuth, out zenith);
            return !double.IsNaN(azimuth);
        }

        /// <summary>
        /// Computes the distance between two positions; a missing height gives the horizontal one.
        /// </summary>
        public static double ComputeDistance(IPosition startPosition, IPosition endPosition)
        {
            if (startPosition == null || endPosition == null || !startPosition.HasXY() || !endPosition.HasXY())
            {
                return double.NaN;
            }

            return ComputeDistance(endPosition.X - startPosition.X, endPosition.Y - startPosition.Y, endPosition.Z - startPosition.Z);
        }

        /// <summary>
        /// Computes the polar components from the first to the second position, between the
        /// instrument axis and the reflector. Grid distances use the local grid, ellipsoidal ones
        /// the WGS84 ellipsoid.
        /// </summary>
        internal static bool ComputePolarComponents(
            ITransformationSetProvider transformationSetProvider,
            IDataSource firstDataSource,
            IPosition firstPosition,
            IDataSource secondDataSource,
            IPosition secondPosition,
            double instrumentHeight,
            double reflectorHeight,
            CogoDistanceKind cogoDistanceKind,
            CoordinateSystemKind coordinateSystemKind,
            out double azimuth,
            out double verticalAngle,
            out double slopeDistance,
            out double horizontalDistance,
            out double heightDifference)
        {
            azimuth = double.NaN;
            verticalAngle = double.NaN;
            slopeDistance = double.NaN;
            horizontalDistance = double.NaN;
            heightDifference = double.NaN;

            var first = new DataSourcedPosition(firstDataSource, firstPosition);
            var second = new DataSourcedPosition(secondDataSource, secondPosition);
            double instrument = double.IsNaN(instrumentHeight) ? 0.0 : instrumentHeight;
            double reflector = double.IsNaN(reflectorHeight) ? 0.0 : reflectorHeight;
            if (cogoDistanceKind == CogoDistanceKind.WGS84Ellipsoidal)
            {
                IPosition start = CoordinateConversionUtils.ToWGS84Ellipsoidal(transformationSetProvider, first);
                IPosition end = CoordinateConversionUtils.ToWGS84Ellipsoidal(transformationSetProvider, second);
                if (start == null || end == null)
                {
                    return false;
                }

                heightDifference = end.Z - start.Z;
                ComputeWGS84GeodeticAzimuthDistance(start.X, start.Y, end.X, end.Y, out horizontalDistance, out azimuth, out _);
                ComputeWGS84GeodeticAzimuthDistanceZenith(start.X, start.Y, start.Z + instrument, end.X, end.Y, end.Z + reflector, out slopeDistance, out _, out verticalAngle);
            }
            else
            {
                IPosition start = CoordinateConversionUtils.ToLocalGrid(transformationSetProvider, first);
                IPosition end = CoordinateConversionUtils.ToLocalGrid(transformationSetProvider, second);
                if (start == null || end == null)
                {
                    return false;
                }

                heightDifference = end.Z - start.Z;
                ComputeGridAzimuthDistanceZenith(start.X, start.Y, double.NaN, end.X, end.Y, double.NaN, out horizontalDistance, out azimuth, out _);
                ComputeGridAzimuthDistanceZenith(start.X, start.Y, start.Z + instrument, end.X, end.Y, end.Z + reflector, out slopeDistance, out _, out verticalAngle);
            }

            return !double.IsNaN(azimuth) && !double.IsNaN(horizontalDistance);
        }

        /// <summary>
        /// Moves a tilt compensated antenna position by a change of the antenna height along the
        /// tilted pole, and adds the velocity that the pole's rotation gives to that offset.
        /// </summary>
        private static bool TryCalculatePositionAndVelocity(
            ITransformationSetProvider transformationSetProvider,
            ITechnicalPoint technicalPoint,
            IGNSSAttitudeInfo attitudeInfo,
            IGNSSVelocity velocity,
            double deltaAntennaHeight,
            out IPosition newPosition,
            out IGNSSVelocity newGNSSVelocity)
        {
            newPosition = null;
            newGNSSVelocity = null;
            if (technicalPoint?.Position == null || double.IsNaN(deltaAntennaHeight))
            {
                return false;
            }

            IPosition ellipsoidal = CoordinateConversionUtils.ToWGS84Ellipsoidal(transformationSetProvider, new DataSourcedPosition(technicalPoint.DataSource, technicalPoint.Position));
            if (ellipsoidal == null || !ellipsoidal.HasXY())
            {
                return false;
            }

            // The pole axis is the body up axis rotated by the attitude into north, east, up.
            Quaternion4D q = attitudeInfo.Attitude;
            double poleNorth = 2.0 * (q.X * q.Z + q.W * q.Y);
            double poleEast = 2.0 * (q.Y * q.Z - q.W * q.X);
            double poleUp = 1.0 - 2.0 * (q.X * q.X + q.Y * q.Y);

            // A higher antenna leaves the ground point further down the pole.
            double offsetNorth = -deltaAntennaHeight * poleNorth;
            double offsetEast = -deltaAntennaHeight * poleEast;
            double offsetUp = -deltaAntennaHeight * poleUp;

            double a = Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
            double f = Dom.CoordinateSystems.Ellipsoid.WGS84Ellipsoid.Flattening;
            double eSquared = 2.0 * f - f * f;
            double latitude = ellipsoidal.X;
            double height = double.IsNaN(ellipsoidal.Z) ? 0.0 : ellipsoidal.Z;
            double w = Sqrt(1.0 - eSquared * Sin(latitude) * Sin(latitude));
            double meridianRadius = a * (1.0 - eSquared) / (w * w * w);
            double primeVerticalRadius = a / w;

            var position = new Position(ellipsoidal);
            position.X = latitude + offsetNorth / (meridianRadius + height);
            position.Y = ellipsoidal.Y + offsetEast / ((primeVerticalRadius + height) * Cos(latitude));
            if (!double.IsNaN(ellipsoidal.Z))
            {
                position.Z = ellipsoidal.Z + offsetUp;
            }

            // Velocity of the offset point: the angular velocity crossed with the offset, in the
            // right-handed east, north, up frame.
            double wNorth = attitudeInfo.AngularVelocityNorthing;
            double wEast = attitudeInfo.AngularVelocityEasting;
            double wUp = attitudeInfo.AngularVelocityUp;
            newGNSSVelocity = new GNSSVelocity
            {
                VelocityNorthing = velocity.VelocityNorthing + (wUp * offsetEast - wEast * offsetUp),
                VelocityEasting = velocity.VelocityEasting + (wNorth * offsetUp - wUp * offsetNorth),
                VelocityUp = velocity.VelocityUp + (wEast * offsetNorth - wNorth * offsetEast),
                Quality = velocity.Quality
            };
            newPosition = position;
            return true;
        }

        /// <summary>
        /// Computes the difference from position1 to position2 (position2 minus position1) of two local grid positions (X northing, Y easting);
        /// false when a position is missing, has no X and Y, or is not in the local grid.
        /// </summary>
        public static bool ComputePositionDifference(IPosition position1, IPosition position2, out PositionDifference difference)
        {
            difference = null;
            if (position1 == null || position2 == null || !position1.HasXY() || !position2.HasXY()
                || position1.CRS == null || position2.CRS == null || !position1.CRS.IsLocalGrid() || !position2.CRS.IsLocalGrid())
            {
                return false;
            }
            difference = PositionDifference.FromDeltaENH(position2.Y - position1.Y, position2.X - position1.X, position2.Z - position1.Z);
            return true;
        }

        /// <summary>
        /// Meridian convergence at a position: the angle from grid north to true north, taken from
        /// the local grid direction of a short step north along the meridian. Bearings minus it
        /// are grid bearings.
        /// </summary>
        public static bool TryCalculateMeridianConvergence(ITransformationSetProvider transformationSetProvider, DataSourcedPosition position, out double meridianConvergenceInRadians)
        {
            meridianConvergenceInRadians = double.NaN;
            var transformation = transformationSetProvider.Convert(position.DataSource, position.Position);
            var ellipsoidal = transformation?.WGS84EllipsoidalPosition;
            var grid = transformation?.LocalGridPosition;
            if (ellipsoidal == null || grid == null || !ellipsoidal.HasXY() || !grid.HasXY())
            {
                return false;
            }

            var north = new Position(ellipsoidal, ellipsoidal.X + 1e-7, ellipsoidal.Y, ellipsoidal.Z, ellipsoidal.Dimension);
            var northGrid = transformationSetProvider.Convert(position.DataSource, north)?.LocalGridPosition;
            if (northGrid == null || !northGrid.HasXY() || (northGrid.X == grid.X && northGrid.Y == grid.Y))
            {
                return false;
            }

            meridianConvergenceInRadians = -Atan2(northGrid.Y - grid.Y, northGrid.X - grid.X);
            return true;
        }
    }
}
