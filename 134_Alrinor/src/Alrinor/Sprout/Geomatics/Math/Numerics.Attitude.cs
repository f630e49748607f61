/*
 * The geodetic latitude and longitude of an earth-centred WGS84 position are derived here by a
 * fixed-point iteration. They give a rotation whose rows are the local east, north and up axes.
 * That rotation is applied on the left of the attitude, and it turns the position's cofactor
 * matrix into the local frame by similarity. The east and north rows are also returned so that
 * callers can use the local axes directly.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class Numerics
    {
        private const double Wgs84SemiMajorAxis = 6378137.0;

        /// <summary>
        /// This is the WGS84 flattening 1/298.257223563 in decimal form.
        /// </summary>
        private const double Wgs84Flattening = 0.0033528106647474805;

        /// <summary>
        /// Turns an attitude given in the WGS84 cartesian (earth-centred) frame into the local frame (east, north, up) at the
        /// position, which is WGS84 cartesian too; the quality is turned alike. The first and second auxiliary vectors are
        /// the east and north axes of the local frame in the cartesian frame.
        /// </summary>
        public static Matrix4D ConvertWGS84CartesianAttitudeToLocalGrid(ITransformationSetProvider transformationSetProvider, Matrix4D attitude,
            IDataSource dataSource, IPosition position, IQuality quality, out IQuality localQuality, out Vector3D east, out Vector3D north)
        {
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            // First eccentricity squared, e² = f(2 − f), which is about 0.00669.
            var eSquared = Wgs84Flattening * (2 - Wgs84Flattening);
            var p = System.Math.Sqrt(position.X * position.X + position.Y * position.Y);
            var longitude = System.Math.Atan2(position.Y, position.X);
            // The starting guess ignores the height above the ellipsoid; the loop below then
            // refines it using the prime vertical radius n.
            var latitude = System.Math.Atan2(position.Z, p * (1 - eSquared));
            // Five passes are run with no convergence test, and that count is the only stopping
            // rule.
            for (var i = 0; i < 5; i++)
            {
                var sinLatitude = System.Math.Sin(latitude);
                var n = Wgs84SemiMajorAxis / System.Math.Sqrt(1 - eSquared * sinLatitude * sinLatitude);
                // The height is taken from p / cos(latitude), so it depends on cos(latitude) being
                // away from zero.
                var h = p / System.Math.Cos(latitude) - n;
                latitude = System.Math.Atan2(position.Z, p * (1 - eSquared * n / (n + h)));
            }

            double sinLat = System.Math.Sin(latitude), cosLat = System.Math.Cos(latitude);
            double sinLon = System.Math.Sin(longitude), cosLon = System.Math.Cos(longitude);
            east = new Vector3D(-sinLon, cosLon, 0);
            north = new Vector3D(-sinLat * cosLon, -sinLat * sinLon, cosLat);
            // The third row is the up vector. Multiplying a cartesian vector by this matrix gives
            // its east, north and up components, and the fourth row and column keep the
            // homogeneous part unchanged.
            var rotation = new Matrix4D(
                east.X, east.Y, east.Z, 0,
                north.X, north.Y, north.Z, 0,
                cosLat * cosLon, cosLat * sinLon, sinLat, 0,
                0, 0, 0, 1);

            localQuality = null;
            if (quality != null)
            {
                // The quality stores only the upper triangle, so the full symmetric matrix is
                // rebuilt by mirroring Q12, Q13 and Q23.
                var q = new Matrix4D(
                    quality.Q11, quality.Q12, quality.Q13, 0,
                    quality.Q12, quality.Q22, quality.Q23, 0,
                    quality.Q13, quality.Q23, quality.Q33, 0,
                    0, 0, 0, 1);
                // The law of propagation for a rotation, R Q Rᵀ, gives the cofactors in east,
                // north and up. The mean error is kept unchanged because a rotation does not
                // change the overall scale.
                var turned = rotation * q * Matrix4D.Transpose(rotation);
                localQuality = new Quality
                {
                    MeanError = quality.MeanError,
                    Q11 = turned.M11,
                    Q12 = turned.M12,
                    Q13 = turned.M13,
                    Q22 = turned.M22,
                    Q23 = turned.M23,
                    Q33 = turned.M33,
                };
            }

            // The local rotation is multiplied in before the attitude, so the attitude is first
            // applied in the cartesian frame and the result is then expressed in local axes.
            return rotation * attitude;
        }
    }
}
