using System;
using System.Globalization;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A vector or point in space. A component may be NaN for "not known", e.g. a missing
    /// height; transforms keep such a component NaN without spreading it to the others.
    /// </summary>
    public struct Vector3D : IEquatable<Vector3D>
    {
        public double X;

        public double Y;

        public double Z;

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>All three components set to <paramref name="value"/>.</summary>
        public Vector3D(double value)
            : this(value, value, value)
        {
        }

        public Vector3D(Vector2D value, double z)
            : this(value.X, value.Y, z)
        {
        }

        /// <summary>The plane vector with an unknown (NaN) Z.</summary>
        public Vector3D(Vector2D value)
            : this(value.X, value.Y, double.NaN)
        {
        }

        public Vector3D(Vector3D value)
            : this(value.X, value.Y, value.Z)
        {
        }

        public static Vector3D Zero => new Vector3D(0.0, 0.0, 0.0);

        public static Vector3D One => new Vector3D(1.0, 1.0, 1.0);

        public static Vector3D NaN => new Vector3D(double.NaN, double.NaN, double.NaN);

        /// <summary>Same as <see cref="NaN"/>.</summary>
        public static Vector3D Undefined => NaN;

        public static Vector3D UnitX => new Vector3D(1.0, 0.0, 0.0);

        public static Vector3D UnitY => new Vector3D(0.0, 1.0, 0.0);

        public static Vector3D UnitZ => new Vector3D(0.0, 0.0, 1.0);

        /// <summary>The screen up direction (0, 1, 0).</summary>
        public static Vector3D Up => UnitY;

        /// <summary>The screen down direction (0, −1, 0).</summary>
        public static Vector3D Down => -UnitY;

        /// <summary>True when all components are NaN.</summary>
        public bool IsNaN => double.IsNaN(X) && double.IsNaN(Y) && double.IsNaN(Z);

        /// <summary>True when at least one component is NaN.</summary>
        public bool IsPartialNaN => double.IsNaN(X) || double.IsNaN(Y) || double.IsNaN(Z);

        /// <summary>The opposite vector.</summary>
        public Vector3D Inverted => -this;

        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    default: throw new ArgumentOutOfRangeException(nameof(index));
                }
            }

            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    case 2: Z = value; break;
                    default: throw new ArgumentOutOfRangeException(nameof(index));
                }
            }
        }

        public double Length()
        {
            return System.Math.Sqrt(LengthSquared());
        }

        public double LengthSquared()
        {
            return X * X + Y * Y + Z * Z;
        }

        public double Magnitude()
        {
            return Length();
        }

        /// <summary>Scales this vector to length 1 and returns it.</summary>
        public Vector3D Normalize()
        {
            this = Normalize(this);
            return this;
        }

        public Vector3D Normalized()
        {
            return Normalize(this);
        }

        public Vector3D Invert()
        {
            return -this;
        }

        /// <summary>This vector scaled to the given length.</summary>
        public Vector3D Lengthen(double length)
        {
            Lengthen(ref this, length, out Vector3D result);
            return result;
        }

        public bool IsOppositeDirection(Vector3D other)
        {
            return Dot(this, other) < 0.0;
        }

        public double ScalarProduct(Vector3D other)
        {
            return Dot(this, other);
        }

        /// <summary>The parameter t of the foot of this point on the line p0 + t (p1 − p0).</summary>
        public double ProjectionParameter(Vector3D p0, Vector3D p1)
        {
            var direction = p1 - p0;
            return Dot(this - p0, direction) / direction.LengthSquared();
        }

        /// <summary>The foot of this point on the line through p0 and p1.</summary>
        public Vector3D ProjectedOn(Vector3D p0, Vector3D p1)
        {
            return p0 + ProjectionParameter(p0, p1) * (p1 - p0);
        }

        public Vector2D ToVector2D()
        {
            return new Vector2D(X, Y);
        }

        /// <summary>The vector with NaN components replaced by 0.</summary>
        public Vector3D ValueNaNAware()
        {
            return new Vector3D(X.ValueNaNAware(), Y.ValueNaNAware(), Z.ValueNaNAware());
        }

        public Vector3D WithZ(double z)
        {
            return new Vector3D(X, Y, z);
        }

        public bool AlmostEqual(Vector3D other)
        {
            return AlmostEqual(ref other, MathPrecision.DefaultEpsilon);
        }

        public bool AlmostEqual(ref Vector3D other)
        {
            return AlmostEqual(ref other, MathPrecision.DefaultEpsilon);
        }

        public bool AlmostEqual(ref Vector3D other, double maximumError)
        {
            return MathPrecision.AlmostEqual(X, other.X, maximumError)
                   && MathPrecision.AlmostEqual(Y, other.Y, maximumError)
                   && MathPrecision.AlmostEqual(Z, other.Z, maximumError);
        }

        public bool AlmostEqualNaNAware(ref Vector3D other)
        {
            return MathPrecision.AlmostEqualNaNAware(X, other.X)
                   && MathPrecision.AlmostEqualNaNAware(Y, other.Y)
                   && MathPrecision.AlmostEqualNaNAware(Z, other.Z);
        }

        public int GetHashCodeInDecimalPlaces(int decimalPlaces)
        {
            int hash = MathPrecision.GetHashCodeInDecimalPlaces(X, decimalPlaces);
            hash = (hash * 397) ^ MathPrecision.GetHashCodeInDecimalPlaces(Y, decimalPlaces);
            return (hash * 397) ^ MathPrecision.GetHashCodeInDecimalPlaces(Z, decimalPlaces);
        }

        /// <summary>The angle between the two vectors in radians, from 0 to π.</summary>
        public static double AbsAngleBetween(Vector3D vector1, Vector3D vector2)
        {
            return System.Math.Atan2(Cross(vector1, vector2).Length(), Dot(vector1, vector2));
        }

        /// <summary>
        /// The signed angle in radians from <paramref name="vector1"/> to <paramref name="vector2"/>,
        /// positive when it turns counter-clockwise seen from the tip of <paramref name="normal"/>.
        /// </summary>
        public static double AngleBetween(Vector3D vector1, Vector3D vector2, Vector3D normal)
        {
            var cross = Cross(vector1, vector2);
            double angle = System.Math.Atan2(cross.Length(), Dot(vector1, vector2));
            return Dot(cross, normal) < 0.0 ? -angle : angle;
        }

        /// <summary>As <see cref="AngleBetween"/>, with NaN components taken as zero.</summary>
        public static double AngleBetweenNaNAware(Vector3D vector1, Vector3D vector2, Vector3D normal)
        {
            return AngleBetween(vector1.ValueNaNAware(), vector2.ValueNaNAware(), normal.ValueNaNAware());
        }

        public static Vector3D Add(Vector3D value1, Vector3D value2)
        {
            return value1 + value2;
        }

        public static void Add(ref Vector3D value1, ref Vector3D value2, out Vector3D result)
        {
            result = value1 + value2;
        }

        public static bool AlmostEqual(Vector3D value1, Vector3D value2)
        {
            return value1.AlmostEqual(ref value2, MathPrecision.DefaultEpsilon);
        }

        public static bool AlmostEqual(Vector3D value1, Vector3D value2, double maximumError)
        {
            return value1.AlmostEqual(ref value2, maximumError);
        }

        public static bool AlmostEqualNaNAware(Vector3D value1, Vector3D value2)
        {
            return value1.AlmostEqualNaNAware(ref value2);
        }

        public static bool AreParallel(ref Vector3D vector1, Vector3D vector2)
        {
            return AreParallel(ref vector1, ref vector2, MathPrecision.AngularEpsilonTolerance);
        }

        /// <summary>True when the vectors lie along one line, in the same or opposite direction, within the angle <paramref name="maximumError"/>.</summary>
        public static bool AreParallel(ref Vector3D vector1, ref Vector3D vector2, double maximumError)
        {
            return Cross(vector1, vector2).Length() <= maximumError * vector1.Length() * vector2.Length();
        }

        /// <summary>True when the vectors are parallel and point the same way.</summary>
        public static bool AreStrictParallel(ref Vector3D vector1, ref Vector3D vector2, double maximumError)
        {
            return AreParallel(ref vector1, ref vector2, maximumError) && Dot(vector1, vector2) > 0.0;
        }

        public static Vector3D Cross(Vector3D vector1, Vector3D vector2)
        {
            return new Vector3D(
                vector1.Y * vector2.Z - vector1.Z * vector2.Y,
                vector1.Z * vector2.X - vector1.X * vector2.Z,
                vector1.X * vector2.Y - vector1.Y * vector2.X);
        }

        public static void Cross(ref Vector3D vector1, ref Vector3D vector2, out Vector3D result)
        {
            result = Cross(vector1, vector2);
        }

        public static Vector3D CrossProduct(Vector3D vector1, Vector3D vector2)
        {
            return Cross(vector1, vector2);
        }

        public static double Distance(Vector3D value1, Vector3D value2)
        {
            return (value1 - value2).Length();
        }

        public static void Distance(ref Vector3D value1, ref Vector3D value2, out double result)
        {
            result = Distance(value1, value2);
        }

        public static double DistanceSquared(Vector3D value1, Vector3D value2)
        {
            return (value1 - value2).LengthSquared();
        }

        public static void DistanceSquared(ref Vector3D value1, ref Vector3D value2, out double result)
        {
            result = DistanceSquared(value1, value2);
        }

        public static double EuclideanDistance(Vector3D value1, Vector3D value2)
        {
            return Distance(value1, value2);
        }

        public static double Dot(Vector3D vector1, Vector3D vector2)
        {
            return vector1.X * vector2.X + vector1.Y * vector2.Y + vector1.Z * vector2.Z;
        }

        public static void Dot(ref Vector3D vector1, ref Vector3D vector2, out double result)
        {
            result = Dot(vector1, vector2);
        }

        public static double InnerProduct(Vector3D vector1, Vector3D vector2)
        {
            return Dot(vector1, vector2);
        }

        public static Vector3D GetComponentwiseMax(Vector3D value1, Vector3D value2)
        {
            return new Vector3D(System.Math.Max(value1.X, value2.X), System.Math.Max(value1.Y, value2.Y), System.Math.Max(value1.Z, value2.Z));
        }

        public static Vector3D GetComponentwiseMin(Vector3D value1, Vector3D value2)
        {
            return new Vector3D(System.Math.Min(value1.X, value2.X), System.Math.Min(value1.Y, value2.Y), System.Math.Min(value1.Z, value2.Z));
        }

        /// <summary>The vector in the same direction with the given length.</summary>
        public static void Lengthen(ref Vector3D value, double length, out Vector3D result)
        {
            result = Normalize(value) * length;
        }

        public static Vector3D Mid(Vector3D value1, Vector3D value2)
        {
            return (value1 + value2) / 2.0;
        }

        public static void Mid(ref Vector3D value1, ref Vector3D value2, out Vector3D result)
        {
            result = Mid(value1, value2);
        }

        public static Vector3D Multiply(Vector3D value, double scaleFactor)
        {
            return value * scaleFactor;
        }

        public static void Multiply(ref Vector3D value, double scaleFactor, out Vector3D result)
        {
            result = value * scaleFactor;
        }

        public static Vector3D Negate(Vector3D value)
        {
            return -value;
        }

        /// <summary>The vector scaled to length 1; a zero vector gives NaN.</summary>
        public static Vector3D Normalize(Vector3D value)
        {
            return value / value.Length();
        }

        public static void Normalize(ref Vector3D value, out Vector3D result)
        {
            result = Normalize(value);
        }

        /// <summary>
        /// Two unit vectors that are perpendicular to <paramref name="normal"/> and to each other;
        /// with the normal they form a right-handed frame.
        /// </summary>
        public static void Perpendicular(ref Vector3D normal, out Vector3D perpendicular1, out Vector3D perpendicular2)
        {
            var n = Normalize(normal);
            // Crossing with the axis least aligned to the normal avoids a near-zero result.
            var axis = System.Math.Abs(n.X) < 0.9 ? UnitX : UnitY;
            perpendicular1 = Normalize(Cross(axis, n));
            perpendicular2 = Cross(n, perpendicular1);
        }

        /// <summary>Rotates a point by <paramref name="angle"/> radians about the axis through <paramref name="origin"/>, counter-clockwise seen from the axis tip.</summary>
        public static void Rotate(ref Vector3D point, ref Vector3D origin, ref Vector3D axis, double angle, ref Vector3D result)
        {
            var rotation = Matrix4D.CreateFromAxisAngle(axis, angle);
            result = Transform(point - origin, rotation) + origin;
        }

        /// <summary>
        /// How the transform changes lengths and directions in the plane perpendicular to
        /// <paramref name="normal"/>: the scale factor and the turn in radians about the normal.
        /// </summary>
        public static void ScaleAndRotation(ref Vector3D normal, ref Matrix4D transform, out double scale, out double rotation)
        {
            Perpendicular(ref normal, out Vector3D inPlane, out _);
            TransformNormal(ref inPlane, ref transform, out Vector3D transformed);
            scale = transformed.Length();
            rotation = AngleBetween(inPlane, transformed, normal);
        }

        public static Vector3D Subtract(Vector3D value1, Vector3D value2)
        {
            return value1 - value2;
        }

        public static void Subtract(ref Vector3D value1, ref Vector3D value2, out Vector3D result)
        {
            result = value1 - value2;
        }

        /// <summary>Transforms a point (row vector, translation applied).</summary>
        public static Vector3D Transform(Vector3D position, Matrix4D matrix)
        {
            var result = TransformNormal(position, matrix);
            result.X += matrix.M41;
            result.Y += matrix.M42;
            result.Z += matrix.M43;
            return result;
        }

        public static void Transform(Vector3D[] source, ref Matrix4D matrix, Vector3D[] destination)
        {
            for (int i = 0; i < source.Length; i++)
            {
                destination[i] = Transform(source[i], matrix);
            }
        }

        /// <summary>The row vector times the matrix.</summary>
        public static Vector3D Transform(Vector3D vector, Matrix3D matrix)
        {
            return new Vector3D(
                vector.X * matrix.M11 + vector.Y * matrix.M21 + vector.Z * matrix.M31,
                vector.X * matrix.M12 + vector.Y * matrix.M22 + vector.Z * matrix.M32,
                vector.X * matrix.M13 + vector.Y * matrix.M23 + vector.Z * matrix.M33);
        }

        /// <summary>Rotates the vector by the quaternion: q v q⁻¹ for a unit quaternion.</summary>
        public static Vector3D Transform(Vector3D value, Quaternion4D rotation)
        {
            // v' = v + 2w (q × v) + 2 q × (q × v), with q the vector part.
            var q = new Vector3D(rotation.X, rotation.Y, rotation.Z);
            var t = 2.0 * Cross(q, value);
            return value + rotation.W * t + Cross(q, t);
        }

        public static void Transform(ref Vector3D value, ref Quaternion4D rotation, out Vector3D result)
        {
            result = Transform(value, rotation);
        }

        /// <summary>Transforms a direction: as a point, but without the translation.</summary>
        public static void TransformNormal(ref Vector3D normal, ref Matrix4D matrix, out Vector3D result)
        {
            result = TransformNormal(normal, matrix);
        }

        private static Vector3D TransformNormal(Vector3D v, Matrix4D m)
        {
            // Each result component keeps its own input NaN, while a NaN elsewhere counts as 0.
            double x = v.X.ValueNaNAware(), y = v.Y.ValueNaNAware(), z = v.Z.ValueNaNAware();
            return new Vector3D(
                v.X * m.M11 + y * m.M21 + z * m.M31,
                x * m.M12 + v.Y * m.M22 + z * m.M32,
                x * m.M13 + y * m.M23 + v.Z * m.M33);
        }

        public static Vector3D operator +(Vector3D value1, Vector3D value2)
        {
            return new Vector3D(value1.X + value2.X, value1.Y + value2.Y, value1.Z + value2.Z);
        }

        public static Vector3D operator -(Vector3D value1, Vector3D value2)
        {
            return new Vector3D(value1.X - value2.X, value1.Y - value2.Y, value1.Z - value2.Z);
        }

        public static Vector3D operator -(Vector3D value)
        {
            return new Vector3D(-value.X, -value.Y, -value.Z);
        }

        public static Vector3D operator *(Vector3D value, double scaleFactor)
        {
            return new Vector3D(value.X * scaleFactor, value.Y * scaleFactor, value.Z * scaleFactor);
        }

        public static Vector3D operator *(double scaleFactor, Vector3D value)
        {
            return value * scaleFactor;
        }

        /// <summary>Component by component.</summary>
        public static Vector3D operator *(Vector3D value1, Vector3D value2)
        {
            return new Vector3D(value1.X * value2.X, value1.Y * value2.Y, value1.Z * value2.Z);
        }

        public static Vector3D operator /(Vector3D value, double divider)
        {
            return new Vector3D(value.X / divider, value.Y / divider, value.Z / divider);
        }

        /// <summary>Component by component.</summary>
        public static Vector3D operator /(Vector3D value1, Vector3D value2)
        {
            return new Vector3D(value1.X / value2.X, value1.Y / value2.Y, value1.Z / value2.Z);
        }

        public static bool operator ==(Vector3D value1, Vector3D value2)
        {
            return value1.X == value2.X && value1.Y == value2.Y && value1.Z == value2.Z;
        }

        public static bool operator !=(Vector3D value1, Vector3D value2)
        {
            return !(value1 == value2);
        }

        public bool Equals(Vector3D other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y) && Z.Equals(other.Z);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3D other && Equals(other);
        }

        public override int GetHashCode()
        {
            int hash = X.GetHashCode();
            hash = (hash * 397) ^ Y.GetHashCode();
            return (hash * 397) ^ Z.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
        }
    }
}
