using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class Numerics
    {
        /// <summary>
        /// Computes the tilt of a GNSS pole from its attitude. The attitude turns the pole's frame (X forward, Z up the
        /// pole) into the WGS84 cartesian (earth-centred) frame; its quality holds the cofactors of the small rotations
        /// about the earth-centred axes. Tilt is the angle of the pole from the plumb line; heading and tilt direction are
        /// azimuths in the local level frame, turned to grid north when the meridian convergence is known. All in radians.
        /// False when the attitude or the position's WGS84 latitude and longitude are missing.
        /// </summary>
        public static bool TryCalculateTiltInfo(ITransformationSetProvider transformationSetProvider, DataSourcedPosition position, Quaternion4D attitude, IQuality attitudeQuality, out TiltInfo tiltInfo)
        {
            tiltInfo = TiltInfo.NaN;
            var norm = System.Math.Sqrt(attitude.X * attitude.X + attitude.Y * attitude.Y + attitude.Z * attitude.Z + attitude.W * attitude.W);
            if (transformationSetProvider == null || position == null || position.Position == null || !(norm > 0))
            {
                return false;
            }

            var conversion = transformationSetProvider.Convert(position.DataSource, position.Position);
            var latitude = conversion == null ? double.NaN : conversion.WGS84Latitude;
            var longitude = conversion == null ? double.NaN : conversion.WGS84Longitude;
            if (double.IsNaN(latitude) || double.IsNaN(longitude))
            {
                return false;
            }

            double sinLat = System.Math.Sin(latitude), cosLat = System.Math.Cos(latitude);
            double sinLon = System.Math.Sin(longitude), cosLon = System.Math.Cos(longitude);
            var east = new Vector3D(-sinLon, cosLon, 0);
            var north = new Vector3D(-sinLat * cosLon, -sinLat * sinLon, cosLat);
            var up = new Vector3D(cosLat * cosLon, cosLat * sinLon, sinLat);

            var q = new Vector3D(attitude.X / norm, attitude.Y / norm, attitude.Z / norm);
            var w = attitude.W / norm;
            Func<Vector3D, Vector3D> rotate = v =>
            {
                var t = 2 * Vector3D.Cross(q, v);
                return v + w * t + Vector3D.Cross(q, t);
            };

            var pole = rotate(new Vector3D(0, 0, 1));
            var forward = rotate(new Vector3D(1, 0, 0));
            var poleUp = Vector3D.Dot(pole, up);
            var poleEast = Vector3D.Dot(pole, east);
            var poleNorth = Vector3D.Dot(pole, north);

            var tilt = System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, poleUp)));
            var tiltDirection = System.Math.Atan2(poleEast, poleNorth);
            var heading = System.Math.Atan2(Vector3D.Dot(forward, east), Vector3D.Dot(forward, north));

            double convergence;
            if (TryCalculateMeridianConvergence(transformationSetProvider, position, out convergence))
            {
                heading -= convergence;
                tiltDirection -= convergence;
            }

            tiltInfo.Tilt = tilt;
            tiltInfo.TiltDirection = NormalizeAzimuth(tiltDirection);
            tiltInfo.Heading = NormalizeAzimuth(heading);

            if (attitudeQuality != null && !double.IsNaN(attitudeQuality.MeanError))
            {
                // A small rotation about axis a moves the pole by a x pole: the tilt changes by the rotation about the
                // horizontal axis across the tilt direction, the tilt direction by the rotation about the tilt direction
                // (divided by the sine of the tilt), the heading by the rotation about the plumb line.
                var direction = new Vector3D(System.Math.Sin(tiltDirection), System.Math.Cos(tiltDirection), 0);
                var across = Vector3D.Cross(new Vector3D(0, 0, 1), direction);
                Func<Vector3D, double> deviation = local =>
                {
                    var a = local.X * east + local.Y * north + local.Z * up;
                    var variance = a.X * (attitudeQuality.Q11 * a.X + attitudeQuality.Q12 * a.Y + attitudeQuality.Q13 * a.Z)
                                   + a.Y * (attitudeQuality.Q12 * a.X + attitudeQuality.Q22 * a.Y + attitudeQuality.Q23 * a.Z)
                                   + a.Z * (attitudeQuality.Q13 * a.X + attitudeQuality.Q23 * a.Y + attitudeQuality.Q33 * a.Z);
                    return variance >= 0 ? attitudeQuality.MeanError * System.Math.Sqrt(variance) : double.NaN;
                };

                tiltInfo.TiltStandardDeviation = deviation(across);
                tiltInfo.TiltDirectionStandardDeviation = tilt > 0 ? deviation(direction) / System.Math.Sin(tilt) : double.NaN;
                tiltInfo.HeadingStandardDeviation = deviation(new Vector3D(0, 0, 1));
            }

            return true;
        }

        private static double NormalizeAzimuth(double azimuth)
        {
            var full = 2 * System.Math.PI;
            azimuth %= full;
            return azimuth < 0 ? azimuth + full : azimuth;
        }
    }
}
