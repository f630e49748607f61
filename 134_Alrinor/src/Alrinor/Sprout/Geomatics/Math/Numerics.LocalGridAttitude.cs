using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class Numerics
    {
        /// <summary>
        /// Turns an attitude given in the local frame (east, north, up) at a WGS84 ellipsoidal position (latitude and
        /// longitude in radians) into the WGS84 cartesian (earth-centred) frame: the inverse turn of
        /// <see cref="ConvertWGS84CartesianAttitudeToLocalGrid"/>.
        /// </summary>
        public static Matrix4D ConvertLocalGridAttitudeToWGS84Cartesian(ITransformationSetProvider transformationSetProvider, Matrix4D localGridAttitude,
            IDataSource dataSource, IPosition position)
        {
            if (position == null)
            {
                throw new ArgumentNullException(nameof(position));
            }

            double sinLat = System.Math.Sin(position.X), cosLat = System.Math.Cos(position.X);
            double sinLon = System.Math.Sin(position.Y), cosLon = System.Math.Cos(position.Y);
            var rotation = new Matrix4D(
                -sinLon, cosLon, 0, 0,
                -sinLat * cosLon, -sinLat * sinLon, cosLat, 0,
                cosLat * cosLon, cosLat * sinLon, sinLat, 0,
                0, 0, 0, 1);
            return Matrix4D.Transpose(rotation) * localGridAttitude;
        }
    }
}
