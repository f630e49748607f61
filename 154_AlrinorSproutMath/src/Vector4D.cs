/*
 * A four-component vector with exact and NaN-aware equality, hashing and culture-independent text.
 * Equals uses double.Equals, so NaN components match each other. The NaN-aware comparison uses
 * MathPrecision's default tolerance on each component.
 */
using System;
using System.Globalization;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A vector of four components, e.g. a plane (normal and distance) or a homogeneous point.
    /// </summary>
    public struct Vector4D : IEquatable<Vector4D>
    {
        public double X;

        public double Y;

        public double Z;

        public double W;

        public Vector4D(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// Extends a three-component vector with the given W, for example a normal plus a plane
        /// distance.
        /// </summary>
        public Vector4D(Vector3D value, double w)
            : this(value.X, value.Y, value.Z, w)
        {
        }

        /// <summary>True when all components are NaN.</summary>
        public bool IsNaN => double.IsNaN(X) && double.IsNaN(Y) && double.IsNaN(Z) && double.IsNaN(W);

        public bool AlmostEqualNaNAware(ref Vector4D other)
        {
            // All four components must pass on their own, each with MathPrecision's default
            // tolerance.
            return MathPrecision.AlmostEqualNaNAware(X, other.X)
                   && MathPrecision.AlmostEqualNaNAware(Y, other.Y)
                   && MathPrecision.AlmostEqualNaNAware(Z, other.Z)
                   && MathPrecision.AlmostEqualNaNAware(W, other.W);
        }

        public bool Equals(Vector4D other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z) && W.Equals(other.W);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector4D other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 before the xor, so component order
            // affects the result.
            int hash = X.GetHashCode();
            hash = (hash * 397) ^ Y.GetHashCode();
            hash = (hash * 397) ^ Z.GetHashCode();
            return (hash * 397) ^ W.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", X, Y, Z, W);
        }
    }
}
