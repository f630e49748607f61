/*
 * Plane vectors with arithmetic operators, NaN-aware tolerance comparisons and a few polygon
 * helpers. Most methods are built on Dot, PerpDot, Length and the operators. The ref/out overloads
 * only forward to the by-value forms, and the instance comparisons forward to MathPrecision one
 * component at a time. Two kinds of equality exist side by side. The == operator compares the
 * doubles with ==, so a NaN component never equals itself. Equals and GetHashCode use
 * double.Equals, under which NaN equals NaN, so NaN vectors still work as keys in hash
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// A vector or point in the plane. A component may be NaN for "not known".
    /// </summary>
    public struct Vector2D : IEquatable<Vector2D>
    {
        public double X;

        public double Y;

        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static Vector2D Zero => new Vector2D(0.0, 0.0);

        public static Vector2D NaN => new Vector2D(double.NaN, double.NaN);

        /// <summary>True when both components are NaN.</summary>
        public bool IsNaN => double.IsNaN(X) && double.IsNaN(Y);

        /// <summary>True when at least one component is NaN.</summary>
        public bool IsPartialNaN => double.IsNaN(X) || double.IsNaN(Y);

        /// <summary>
        /// The direction of the vector, in radians counterclockwise from the X axis.
        /// </summary>
        public double Angle => System.Math.Atan2(Y, X);

        /// <summary>
        /// Takes the square root of LengthSquared; for example, (3, 4) gives 25 and then 5.
        /// </summary>
        public double Length()
        {
            return System.Math.Sqrt(LengthSquared());
        }

        public double LengthSquared()
        {
            return X * X + Y * Y;
        }

        /// <summary>Scales this vector to length 1.</summary>
        public void Normalize()
        {
            // Reassigns the whole struct, so the caller's variable changes in place; a zero vector
            // becomes (NaN, NaN).
            this = Normalize(this);
        }

        public double DistanceTo(Vector2D other)
        {
            return Distance(this, other);
        }

        /// <summary>
        /// Uses MathPrecision.DefaultEpsilon through the static AlmostEqual, which is the
        /// comparison that is not NaN-aware.
        /// </summary>
        public bool AreClose(Vector2D other)
        {
            return AlmostEqual(this, other);
        }

        public bool AlmostEqual(ref Vector2D other, double maximumError)
        {
            // Both components must pass the tolerance test on their own; there is no combined
            // distance check.
            return MathPrecision.AlmostEqual(X, other.X, maximumError) && MathPrecision.AlmostEqual(Y, other.Y, maximumError);
        }

        public bool AlmostEqualNaNAware(ref Vector2D other)
        {
            return AlmostEqualNaNAware(ref other, MathPrecision.DefaultEpsilon);
        }

        public bool AlmostEqualNaNAware(ref Vector2D other, double maximumError)
        {
            return MathPrecision.AlmostEqualNaNAware(X, other.X, maximumError) && MathPrecision.AlmostEqualNaNAware(Y, other.Y, maximumError);
        }

        public bool AlmostEqualNaNAware(Vector2D other, double maximumError)
        {
            // The by-value parameter is a local copy, which is what lets it be passed on by ref.
            return AlmostEqualNaNAware(ref other, maximumError);
        }

        public int GetHashCodeInDecimalPlaces(int decimalPlaces)
        {
            // Multiplying X's hash by 397 before the xor keeps (a, b) and (b, a) from usually
            // hashing alike.
            return (MathPrecision.GetHashCodeInDecimalPlaces(X, decimalPlaces) * 397) ^ MathPrecision.GetHashCodeInDecimalPlaces(Y, decimalPlaces);
        }

        /// <summary>The angle between the two vectors in radians, from 0 to π.</summary>
        public static double AbsAngleBetween(Vector2D vector1, Vector2D vector2)
        {
            // Abs folds the signed angle from AngleBetween into the range 0 to π.
            return System.Math.Abs(AngleBetween(vector1, vector2));
        }

        /// <summary>The signed angle in radians from <paramref name="vector1"/> to <paramref name="vector2"/>, counter-clockwise positive, in (−π, π].</summary>
        public static double AngleBetween(Vector2D vector1, Vector2D vector2)
        {
            // PerpDot and Dot are |a||b|·sin and |a||b|·cos, so Atan2 gets the angle without
            // normalizing. For example, (1, 0) to (0, 1) gives Atan2(1, 0) = π/2, and the reverse
            // order gives −π/2.
            return System.Math.Atan2(PerpDot(vector1, vector2), Dot(vector1, vector2));
        }

        public static bool AlmostEqual(Vector2D value1, Vector2D value2)
        {
            return AlmostEqual(value1, value2, MathPrecision.DefaultEpsilon);
        }

        public static bool AlmostEqual(Vector2D value1, Vector2D value2, double maximumError)
        {
            return value1.AlmostEqual(ref value2, maximumError);
        }

        /// <summary>True when the vectors point along one line, in the same or opposite direction, within the angle <paramref name="maximumError"/>.</summary>
        public static bool AreParallel(ref Vector2D vector1, ref Vector2D vector2, double maximumError)
        {
            // |PerpDot| is |a||b|·sin θ, so comparing it with maximumError·|a||b| tests sin θ ≤
            // maximumError. For small angles that is close to θ ≤ maximumError. A zero vector
            // makes both sides 0, so it counts as parallel to anything.
            double length = vector1.Length() * vector2.Length();
            return System.Math.Abs(PerpDot(vector1, vector2)) <= maximumError * length;
        }

        public static double Distance(Vector2D value1, Vector2D value2)
        {
            return (value1 - value2).Length();
        }

        public static void Distance(ref Vector2D value1, ref Vector2D value2, out double result)
        {
            result = Distance(value1, value2);
        }

        public static double DistanceSquared(Vector2D value1, Vector2D value2)
        {
            // Skips the square root, which is enough when distances are only compared with each
            // other.
            return (value1 - value2).LengthSquared();
        }

        public static void DistanceSquared(ref Vector2D value1, ref Vector2D value2, out double result)
        {
            result = DistanceSquared(value1, value2);
        }

        public static double Dot(Vector2D vector1, Vector2D vector2)
        {
            return vector1.X * vector2.X + vector1.Y * vector2.Y;
        }

        /// <summary>The z component of the cross product: positive when <paramref name="vector2"/> lies counter-clockwise of <paramref name="vector1"/>.</summary>
        public static double PerpDot(Vector2D vector1, Vector2D vector2)
        {
            // For example, (1, 0) and (0, 1) give 1·1 − 0·0 = 1, a counter-clockwise turn; the
            // reverse order gives −1.
            return vector1.X * vector2.Y - vector1.Y * vector2.X;
        }

        /// <summary>True when the closed polygon turns one way at every corner; collinear corners are allowed.</summary>
        public static bool IsConvex(IEnumerable<Vector2D> polygon)
        {
            // The sequence is read once into a list, so it can be indexed with wrap-around.
            var points = polygon.ToList();
            int count = points.Count;
            // Fewer than three points cannot enclose an area, so the answer is false.
            if (count < 3)
            {
                return false;
            }

            int sign = 0;
            // Each corner is the triple a, b, c taken in sequence; the modulo wraps the last two
            // corners back onto the first points.
            for (int i = 0; i < count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % count];
                var c = points[(i + 2) % count];
                // A positive turn means c bends to the left (counter-clockwise) of the edge a→b.
                double turn = PerpDot(b - a, c - b);
                // Near-zero turns from collinear corners are skipped, so they neither fix the sign
                // nor break it.
                if (MathPrecision.AlmostZero(turn))
                {
                    continue;
                }

                int turnSign = turn > 0 ? 1 : -1;
                // The first non-zero turn fixes the direction, and any later turn the other way
                // proves a concave corner.
                if (sign != 0 && turnSign != sign)
                {
                    return false;
                }

                sign = turnSign;
            }

            // If every corner is collinear, sign stays 0 and the polygon is not convex.
            return sign != 0;
        }

        public static Vector2D Lerp(Vector2D value1, Vector2D value2, double amount)
        {
            // The amount is not clamped. For example, (0, 0) to (4, 2) at 0.5 gives (2, 1), while
            // 2 extrapolates to (8, 4).
            return value1 + (value2 - value1) * amount;
        }

        /// <summary>The vector scaled to length 1; a zero vector gives NaN.</summary>
        public static Vector2D Normalize(Vector2D value)
        {
            return value / value.Length();
        }

        public static void Normalize(ref Vector2D value, out Vector2D result)
        {
            result = Normalize(value);
        }

        /// <summary>The signed area of the closed polygon: positive when its corners run counter-clockwise.</summary>
        public static double PolygonArea(IList<Vector2D> polygon)
        {
            // Shoelace formula. The unit square (0,0), (1,0), (1,1), (0,1) sums PerpDots of 0 + 1
            // + 1 + 0 = 2, which halves to 1. Clockwise order gives −1. An empty list skips the
            // loop and returns 0.
            double area = 0.0;
            for (int i = 0; i < polygon.Count; i++)
            {
                // The modulo closes the polygon by pairing the last vertex with the first.
                area += PerpDot(polygon[i], polygon[(i + 1) % polygon.Count]);
            }

            return area / 2.0;
        }

        public static Vector2D Subtract(Vector2D value1, Vector2D value2)
        {
            return value1 - value2;
        }

        public static void Subtract(ref Vector2D value1, ref Vector2D value2, out Vector2D result)
        {
            result = value1 - value2;
        }

        public static Vector2D operator +(Vector2D value1, Vector2D value2)
        {
            return new Vector2D(value1.X + value2.X, value1.Y + value2.Y);
        }

        public static Vector2D operator -(Vector2D value1, Vector2D value2)
        {
            return new Vector2D(value1.X - value2.X, value1.Y - value2.Y);
        }

        public static Vector2D operator -(Vector2D value)
        {
            return new Vector2D(-value.X, -value.Y);
        }

        public static Vector2D operator *(Vector2D value, double scaleFactor)
        {
            return new Vector2D(value.X * scaleFactor, value.Y * scaleFactor);
        }

        public static Vector2D operator *(double scaleFactor, Vector2D value)
        {
            return value * scaleFactor;
        }

        public static Vector2D operator /(Vector2D value, double divider)
        {
            // Division follows IEEE rules, so dividing by zero gives infinities or NaN rather than
            // throwing; Normalize relies on this.
            return new Vector2D(value.X / divider, value.Y / divider);
        }

        public static bool operator ==(Vector2D value1, Vector2D value2)
        {
            return value1.X == value2.X && value1.Y == value2.Y;
        }

        public static bool operator !=(Vector2D value1, Vector2D value2)
        {
            return !(value1 == value2);
        }

        public bool Equals(Vector2D other)
        {
            return X.Equals(other.X) && Y.Equals(other.Y);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector2D other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Built from the same double hashes as Equals, so vectors that are equal, NaN ones
            // included, hash alike.
            return (X.GetHashCode() * 397) ^ Y.GetHashCode();
        }

        public override string ToString()
        {
            // The invariant culture keeps '.' as the decimal separator whatever the current
            // culture, for example "(1.5, -2)".
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
        }
    }
}
