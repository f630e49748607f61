/*
 * Holds a quaternion as four public mutable doubles. It builds rotations from an axis and angle,
 * from two directions, or from a row-vector rotation matrix, composes them with Multiply and
 * undoes them with Inverse. The axis-angle and two-direction builders normalize their vectors
 * through Vector3D, so they return unit quaternions. The matrix builder normalizes nothing, so its
 * result has unit length only if the 3×3 part is a pure rotation. Equality comes in three
 * strengths: == compares exactly, so NaN is never equal; Equals uses double.Equals, so NaN equals
 * NaN; and AlmostEqualNaNAware allows MathPrecision's tolerance.
 */
using System;
using System.Globalization;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A rotation quaternion: vector part X, Y, Z and scalar part W. The product a·b rotates by
    /// b first, then by a.
    /// </summary>
    public struct Quaternion4D : IEquatable<Quaternion4D>
    {
        public double X;

        public double Y;

        public double Z;

        public double W;

        public Quaternion4D(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// (0, 0, 0, 1) is the rotation by zero, so multiplying by it on either side leaves a
        /// quaternion unchanged.
        /// </summary>
        public static Quaternion4D Identity => new Quaternion4D(0.0, 0.0, 0.0, 1.0);

        public static Quaternion4D Zero => new Quaternion4D(0.0, 0.0, 0.0, 0.0);

        /// <summary>
        /// Compares component by component. So q and -q, which give the same rotation, are not
        /// equal here.
        /// </summary>
        public bool AlmostEqualNaNAware(ref Quaternion4D other)
        {
            return MathPrecision.AlmostEqualNaNAware(X, other.X)
                   && MathPrecision.AlmostEqualNaNAware(Y, other.Y)
                   && MathPrecision.AlmostEqualNaNAware(Z, other.Z)
                   && MathPrecision.AlmostEqualNaNAware(W, other.W);
        }

        /// <summary>The rotation by <paramref name="angle"/> radians about <paramref name="axis"/>, counter-clockwise seen from the axis tip.</summary>
        public static Quaternion4D CreateFromAxisAngle(Vector3D axis, double angle)
        {
            var n = Vector3D.Normalize(axis);
            // Uses the half angle, because a quaternion turns a vector by twice the angle its
            // components encode. Example: angle π/2 about (0, 0, 2) normalizes the axis to (0, 0,
            // 1) and gives (0, 0, sin π/4, cos π/4) ≈ (0, 0, 0.7071, 0.7071).
            double s = System.Math.Sin(angle / 2.0);
            return new Quaternion4D(n.X * s, n.Y * s, n.Z * s, System.Math.Cos(angle / 2.0));
        }

        /// <summary>The shortest rotation that turns the direction of <paramref name="from"/> into that of <paramref name="to"/>.</summary>
        public static Quaternion4D CreateFromVectors(Vector3D from, Vector3D to)
        {
            var a = Vector3D.Normalize(from);
            var b = Vector3D.Normalize(to);
            // With unit vectors the dot product is the cosine of the angle between them. Within
            // 1e-12 of -1 the cross product below is nearly zero and gives no usable axis, so that
            // case is handled on its own.
            double dot = Vector3D.Dot(a, b);
            if (dot < -1.0 + 1e-12)
            {
                // Opposite directions: half a turn about any axis perpendicular to from.
                Vector3D.Perpendicular(ref a, out Vector3D axis, out _);
                return CreateFromAxisAngle(axis, System.Math.PI);
            }

            var cross = Vector3D.Cross(a, b);
            // The cross product is the axis scaled by sin θ, and 1 + dot is 1 + cos θ, so
            // normalizing gives the half-angle quaternion without any trigonometry. Example: from
            // (1, 0, 0) to (0, 1, 0), cross is (0, 0, 1) and dot is 0, so (0, 0, 1, 1) normalizes
            // to (0, 0, 0.7071, 0.7071), a quarter turn about Z.
            return Normalize(new Quaternion4D(cross.X, cross.Y, cross.Z, 1.0 + dot));
        }

        /// <summary>The rotation of the upper 3×3 part of a (row-vector) rotation matrix.</summary>
        public static Quaternion4D CreateFromRotationMatrix(Matrix4D matrix)
        {
            double trace = matrix.M11 + matrix.M22 + matrix.M33;
            Quaternion4D q;
            // Picks the branch where the square-root argument is largest, so s stays well away
            // from zero before it is used as a divisor. Example: for the identity matrix the trace
            // is 3, s = √4 × 2 = 4, W = 0.25 × 4 = 1 and X = Y = Z = 0.
            if (trace > 0.0)
            {
                double s = System.Math.Sqrt(trace + 1.0) * 2.0;
                // The off-diagonal differences are taken as M23 − M32 and so on to match row
                // vectors. Fed a column-vector matrix, the vector part would come out negated,
                // giving the inverse rotation.
                q = new Quaternion4D((matrix.M23 - matrix.M32) / s, (matrix.M31 - matrix.M13) / s, (matrix.M12 - matrix.M21) / s, 0.25 * s);
            }
            else if (matrix.M11 >= matrix.M22 && matrix.M11 >= matrix.M33)
            {
                double s = System.Math.Sqrt(1.0 + matrix.M11 - matrix.M22 - matrix.M33) * 2.0;
                q = new Quaternion4D(0.25 * s, (matrix.M12 + matrix.M21) / s, (matrix.M13 + matrix.M31) / s, (matrix.M23 - matrix.M32) / s);
            }
            else if (matrix.M22 > matrix.M33)
            {
                double s = System.Math.Sqrt(1.0 + matrix.M22 - matrix.M11 - matrix.M33) * 2.0;
                q = new Quaternion4D((matrix.M12 + matrix.M21) / s, 0.25 * s, (matrix.M23 + matrix.M32) / s, (matrix.M31 - matrix.M13) / s);
            }
            else
            {
                double s = System.Math.Sqrt(1.0 + matrix.M33 - matrix.M11 - matrix.M22) * 2.0;
                q = new Quaternion4D((matrix.M13 + matrix.M31) / s, (matrix.M23 + matrix.M32) / s, 0.25 * s, (matrix.M12 - matrix.M21) / s);
            }

            return q;
        }

        /// <summary>The inverse rotation: the conjugate divided by the squared length.</summary>
        public static Quaternion4D Inverse(Quaternion4D value)
        {
            // For a unit quaternion this is just the conjugate. A zero quaternion divides 0 by 0
            // and gives NaN in every component.
            double lengthSquared = value.X * value.X + value.Y * value.Y + value.Z * value.Z + value.W * value.W;
            return new Quaternion4D(-value.X / lengthSquared, -value.Y / lengthSquared, -value.Z / lengthSquared, value.W / lengthSquared);
        }

        /// <summary>The Hamilton product: the rotation by <paramref name="value2"/> followed by <paramref name="value1"/>.</summary>
        public static void Multiply(ref Quaternion4D value1, ref Quaternion4D value2, out Quaternion4D result)
        {
            // The order of the operands matters, because swapping value1 and value2 flips the sign
            // of the cross terms. Example: value1 (1, 0, 0, 0) times value2 (0, 1, 0, 0) gives z =
            // 1, so i·j = k.
            double x = value1.W * value2.X + value1.X * value2.W + value1.Y * value2.Z - value1.Z * value2.Y;
            double y = value1.W * value2.Y - value1.X * value2.Z + value1.Y * value2.W + value1.Z * value2.X;
            double z = value1.W * value2.Z + value1.X * value2.Y - value1.Y * value2.X + value1.Z * value2.W;
            double w = value1.W * value2.W - value1.X * value2.X - value1.Y * value2.Y - value1.Z * value2.Z;
            result = new Quaternion4D(x, y, z, w);
        }

        /// <summary>
        /// Called only by CreateFromVectors. There, w = 1 + dot stays above 1e-12 because of the
        /// opposite-direction check, so the length it divides by is not zero.
        /// </summary>
        private static Quaternion4D Normalize(Quaternion4D value)
        {
            double length = System.Math.Sqrt(value.X * value.X + value.Y * value.Y + value.Z * value.Z + value.W * value.W);
            return new Quaternion4D(value.X / length, value.Y / length, value.Z / length, value.W / length);
        }

        public static bool operator ==(Quaternion4D value1, Quaternion4D value2)
        {
            return value1.X == value2.X && value1.Y == value2.Y && value1.Z == value2.Z && value1.W == value2.W;
        }

        public static bool operator !=(Quaternion4D value1, Quaternion4D value2)
        {
            return !(value1 == value2);
        }

        public bool Equals(Quaternion4D other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z) && W.Equals(other.W);
        }

        public override bool Equals(object obj)
        {
            return obj is Quaternion4D other && Equals(other);
        }

        /// <summary>
        /// Built from double.GetHashCode of each component, which matches Equals, including for
        /// NaN. The multiplier 397 mixes the components so that swapped values hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = X.GetHashCode();
            hash = (hash * 397) ^ Y.GetHashCode();
            hash = (hash * 397) ^ Z.GetHashCode();
            return (hash * 397) ^ W.GetHashCode();
        }

        public override string ToString()
        {
            // InvariantCulture fixes the decimal separator as a period, so the commas separate
            // components in every locale.
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", X, Y, Z, W);
        }
    }
}
