using System;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Contains <see cref="IPositionDifference"/> extension methods.
    /// </summary>
    public static class PositionDifferenceExtensions
    {
        /// <summary>
        /// Specifies if this position difference uses a local grid reference system.
        /// </summary>
        public static bool IsLocalGrid(this IPositionDifference positionDifference)
        {
            if (positionDifference is null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // A missing CRS counts as not local grid rather than throwing, though a null
            // difference still throws.
            return (positionDifference.CRS != null) && (positionDifference.CRS.IsLocalGrid());
        }

        /// <summary>
        /// Specifies if this position difference is null or its distance is NaN.
        /// </summary>
        public static bool IsUndefined(this IPositionDifference? positionDifference)
        {
            // Only SlopeDistance is checked for NaN, so a NaN in another component does not make
            // the difference undefined.
            return positionDifference is null || double.IsNaN(positionDifference.SlopeDistance);
        }

        /// <summary>
        /// Specifies if this position difference is full zero or undefined (full NaN)
        /// </summary>
        public static bool IsUndefinedOrZero(this IPositionDifference? positionDifference)
        {
            // IsUndefined runs first and short-circuits on null. Because of that, IsZero, which
            // throws on null, is only reached with an instance.
            return positionDifference.IsUndefined() || positionDifference.IsZero();
        }

        /// <summary>
        /// Specifies if this position difference is full zero or undefined (full NaN)
        /// or the maximum difference between delta component of current position and zero is less than maximumError.
        /// </summary>
        public static bool IsUndefinedOrAlmostZero(this IPositionDifference? positionDifference, double maximumError)
        {
            // As above, the undefined check must come first so a null difference returns true
            // instead of throwing.
            return positionDifference.IsUndefined() || positionDifference.IsAlmostZero(maximumError);
        }

        /// <summary>
        /// Specifies if the Difference to the measurings results are
        /// using the WGS84 cartesian spatial reference system.
        /// </summary>
        public static bool IsWGS84Cartesian(this IPositionDifference? positionDifference)
        {
            if (positionDifference is null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // A missing CRS counts as not WGS84 cartesian.
            if (positionDifference.CRS is null)
            {
                return false;
            }

            return positionDifference.CRS.IsWGS84Cartesian();
        }

        /// <summary>
        /// Specifies if this position difference is full zero.
        /// </summary>
        public static bool IsZero(this IPositionDifference? positionDifference)
        {
            if (positionDifference is null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // Only the slope distance is tested, with a fixed tolerance of 1e-12. Since it is a
            // length, a difference whose components are all zero is the only way to pass.
            return MathPrecision.AlmostZero(positionDifference.SlopeDistance, 1e-12);
        }

        /// <summary>
        /// Specifies if the distance of this position difference differs from zero by less than maximumError.
        /// </summary>
        public static bool IsAlmostZero(this IPositionDifference? positionDifference, double maximumError)
        {
            if (positionDifference is null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // Unlike IsZero, the caller picks the tolerance. For example, maximumError 0.001
            // accepts a slope distance of 0.0005.
            return MathPrecision.AlmostZero(positionDifference.SlopeDistance, maximumError);
        }

        /// <summary>
        /// Checks if the <see cref="IPositionDifference.DimensionDifference"/> of the passed object is not equal to <see cref="DimensionKind.Undefined"/>.
        /// </summary>
        /// <returns>
        /// <b>True</b> the <see cref="IPositionDifference.DimensionDifference"/> is not equal to <see cref="DimensionKind.Undefined"/>; otherwise, <b>false</b>.
        /// If the parameter is <b>null</b>, <b>false</b> is returned as well.
        /// </returns>
        public static bool HasDimensionDifference(this IPositionDifference? positionDifference)
        {
            // Null counts as having no dimension difference instead of throwing.
            return positionDifference != null && positionDifference.DimensionDifference != DimensionKind.Undefined;
        }

        /// <summary>
        /// Returns the negative position difference.
        /// </summary>
        public static PositionDifference Negate(this IPositionDifference? positionDifference)
        {
            if (positionDifference is null)
            {
                throw new ArgumentNullException(nameof(positionDifference));
            }

            // The reversed difference points from the end back to the start. The coordinate deltas
            // and the height difference change sign. Slope and horizontal distances are lengths
            // and keep their value, and CRS and dimension are copied unchanged. The azimuth is
            // turned by half a turn, so 0.5 rad becomes 0.5 + π rad.
            return new PositionDifference
            {
                DX = -positionDifference.DX,
                DY = -positionDifference.DY,
                DZ = -positionDifference.DZ,
                SlopeDistance = positionDifference.SlopeDistance,
                HeightDifference = -positionDifference.HeightDifference,
                HorizontalDistance = positionDifference.HorizontalDistance,
                Azimuth = (positionDifference.Azimuth + System.Math.PI).ToAngle(AngularUnit.Radians),
                VerticalAngle = (positionDifference.VerticalAngle + System.Math.PI).ToAngle(AngularUnit.Radians),
                CRS = positionDifference.CRS,
                DimensionDifference = positionDifference.DimensionDifference
            };
        }
    }
}
