namespace Alrinor.Sprout.Geometry
{
    using Contracts;
    using Math;
    using Shapes;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    [Serializable]
    public struct Segment3 : IEquatable<Segment3>
    {
        public Vector3D P0;
        public Vector3D P1;

        public Segment3(Vector3D p0, Vector3D p1)
        {
            this.P0 = p0;
            this.P1 = p1;
        }

        public Segment3(Vector3D p0, IPoint3 p1)
        {
            // IPoint3 inputs are checked for null before conversion. Vector3D inputs are values
            // and need no check.
            if (p1 == null)
            {
                throw new ArgumentNullException("p1");
            }
            this.P0 = p0;
            this.P1 = Point3.ToVector3(p1);
        }

        public Segment3(IPoint3 p0, Vector3D p1)
        {
            if (p0 == null)
            {
                throw new ArgumentNullException("p0");
            }
            this.P0 = Point3.ToVector3(p0);
            this.P1 = p1;
        }

        public Segment3(IPoint3 p0, IPoint3 p1)
        {
            if (p0 == null)
            {
                throw new ArgumentNullException("p0");
            }
            if (p1 == null)
            {
                throw new ArgumentNullException("p1");
            }
            this.P0 = Point3.ToVector3(p0);
            this.P1 = Point3.ToVector3(p1);
        }

        public Segment3(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            this.P0 = new Vector3D(x0, y0, z0);
            this.P1 = new Vector3D(x1, y1, z1);
        }

        public double Length
        {
            get
            {
                double length = 0.0;
                Vector3D.Distance(ref this.P0, ref this.P1, out length);
                return length;
            }
        }

        public double LengthSquared
        {
            get
            {
                double lengthSquared = 0.0;
                Vector3D.DistanceSquared(ref this.P0, ref this.P1, out lengthSquared);
                return lengthSquared;
            }
        }

        public Vector3D MidPoint
        {
            // Averages the two end points, so it equals PointAt with t = 0.5 apart from rounding.
            get { return (this.P0 + this.P1) / 2.0; }
        }

        public Vector3D Direction
        {
            get
            {
                // The direction is not normalised, so its length equals Length.
                return this.P1 - this.P0;
            }
        }

        // implicit casting
        public static implicit operator Vector3D(Segment3 s)
        {
            return Segment3.ToVector3(s);
        }

        /// <summary>
        /// indicates whether left is equal to the right segment
        /// </summary>
        /// <param name="left">left segment</param>
        /// <param name="right">right segment</param>
        public static bool operator ==(Segment3 left, Segment3 right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// indicates whether left is not equal to the right segment
        /// </summary>
        /// <param name="left">left segment</param>
        /// <param name="right">right segment</param>
        public static bool operator !=(Segment3 left, Segment3 right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Calculate the absolute value of the angle between the first and second vector
        /// </summary>
        /// <param name="segment1">segment1 which is converted to a vector from P0 to P1</param>
        /// <param name="segment2">segment2 which is converted to a vector from P0 to P1</param>
        /// <returns>absolute angle between two vectors</returns>
        public static double AbsAngleBetween(ref Segment3 segment1, ref Segment3 segment2)
        {
            Vector3D vector1 = default(Vector3D);
            Segment3.ToVector3(ref segment1, out vector1);

            Vector3D vector2 = default(Vector3D);
            Segment3.ToVector3(ref segment2, out vector2);

            return Vector3D.AbsAngleBetween(vector1, vector2);
        }

        /// <summary>
        /// calculate the angle between the first and second vector
        /// </summary>
        /// <param name="segment1">segment1 which is converted to a vector from P0 to P1</param>
        /// <param name="segment2">segment2 which is converted to a vector from P0 to P1</param>
        /// <param name="normal">normal</param>
        /// <returns>angle between two vectors</returns>
        public static double AngleBetween(ref Segment3 segment1, ref Segment3 segment2, ref Vector3D normal)
        {
            Vector3D vector1 = default(Vector3D);
            Segment3.ToVector3(ref segment1, out vector1);

            Vector3D vector2 = default(Vector3D);
            Segment3.ToVector3(ref segment2, out vector2);

            return Vector3D.AngleBetween(vector1, vector2, normal);
        }

        /// <summary>
        /// Get the closest point t parameter on a segment to an specified point
        /// </summary>
        /// <param name="segment">segment</param>
        /// <param name="point">point to project</param>
        /// <returns>the closest point t parameter on a segment to an specified point</returns>
        public static double ClosestPoint(ref Segment3 segment, ref Vector3D point)
        {
            // The parameter t is measured from whichever end is nearer the point, which keeps the
            // dot product small. Both branches give the same value because w1 = w0 - v, so w1·v /
            // c1 = t - 1. For example, with P0 = (0,0,0), P1 = (2,0,0) and point (3,1,0), the P1
            // branch gives 1 + 2/4 = 1.5.
            Vector3D v = default(Vector3D);
            Segment3.ToVector3(ref segment, out v);

            double c1 = v.LengthSquared();
            Vector3D w0 = default(Vector3D);
            Vector3D.Subtract(ref point, ref segment.P0, out w0);

            Vector3D w1 = default(Vector3D);
            Vector3D.Subtract(ref point, ref segment.P1, out w1);

            double t = 0.0;
            double dot;
            double dot2;
            // A zero-length segment gives t = 0. The result is not clamped: below 0 lies before P0
            // and above 1 lies past P1.
            if (c1 > 0)
            {
                if (w0.LengthSquared() <= w1.LengthSquared())
                {
                    Vector3D.Dot(ref w0, ref v, out dot);
                    t = dot / c1;
                }
                else
                {
                    Vector3D.Dot(ref w1, ref v, out dot2);
                    t = 1.0 + dot2 / c1;
                }
            }

            return t;
        }

        /// <summary>
        /// Distance from the point to Segment3
        /// </summary>
        /// <param name="segment">Segment</param>
        /// <param name="point">point to test</param>
        /// <returns>distance. Zero if intersects. Positive otherwise</returns>
        public static double Distance(ref Segment3 segment, ref Vector3D point)
        {
            // The line parameter is clamped to [0, 1], so this is the distance to the nearest point
            // of the segment, which may be an end point.
            double t = Segment3.ClosestPoint(ref segment, ref point);
            t = t < 0.0 ? 0.0 : (t > 1.0 ? 1.0 : t);
            Vector3D projectedPoint;
            Segment3.PointAt(ref segment, t, out projectedPoint);
            return (point - projectedPoint).Length();
        }

        public static double Distance(ref Segment3 s1, ref Segment3 s2)
        {
            Segment3 segment;
            return Distance(ref s1, ref s2, out segment);
        }

        public static double Distance(ref Segment3 s1, ref Segment3 s2, out Segment3 closest)
        {
            // Vectors between the segments
            Vector3D u = s1.P1 - s1.P0;
            Vector3D v = s2.P1 - s2.P0;

            return Segment3.Distance(ref s1.P0, ref u, ref s2.P0, ref v, out closest);
        }

        public static double Distance(ref Vector3D s1P0, ref Vector3D u, ref Vector3D s2P0, ref Vector3D v, out Segment3 closest, double maximumError = 1e-12)
        {
            // The parallel test compares a*c - b*b, the squared length of u × v, against
            // maximumError. A tolerance below double.Epsilon would let near-zero determinants
            // through to the division.
            if (maximumError < double.Epsilon)
            {
                throw new ArgumentException("The tolerance may not be less than double.Epsilon", "maximumError");
            }

            // first try to find a distance between the two closest points
            Vector3D w = s1P0 - s2P0;
            double a;
            Vector3D.Dot(ref u, ref u, out a);
            double b;
            Vector3D.Dot(ref u, ref v, out b);
            double c;
            Vector3D.Dot(ref v, ref v, out c);
            double d;
            Vector3D.Dot(ref u, ref w, out d);
            double e;
            Vector3D.Dot(ref v, ref w, out e);
            // sN/sD is the parameter on the first segment and tN/tD the parameter on the second.
            // Each is clamped to [0, 1] by moving its numerator to 0 or to the denominator.
            double denom = a * c - b * b;
            double sN;
            double sD = denom;
            double tN;
            double tD = denom;
            // vectors u and v are parallel
            // the case of parallel segments is handled in the computation of the actual closest point.
            if (denom < maximumError)
            {
                sN = 0.0;
                sD = 1.0;
                tN = e;
                tD = c;
            }
            else
            {
                sN = (b * e - c * d);
                tN = (a * e - b * d);
                // When s falls outside [0, 1] it is pinned to the nearer end, and t is recomputed
                // as that end projected onto the second line: e / c at s = 0, (e + b) / c at s =
                // 1.
                if (sN < 0.0)
                {
                    sN = 0.0;
                    tN = e;
                    tD = c;
                }
                else if (sN > sD)
                {
                    sN = sD;
                    tN = e + b;
                    tD = c;
                }
            }

            // Once t is clamped, s is recomputed as the projection of that end of the second
            // segment onto the first line, then clamped again. The two clamping passes are enough
            // for segments.
            if (tN < 0.0)
            {
                tN = 0.0;

                if (-d < 0.0)
                    sN = 0.0;
                else if (-d > a)
                    sN = sD;
                else
                {
                    sN = -d;
                    sD = a;
                }
            }
            else if (tN > tD)
            {
                tN = tD;

                if ((-d + b) < 0.0)
                    sN = 0.0;
                else if ((-d + b) > a)
                    sN = sD;
                else
                {
                    sN = (-d + b);
                    sD = a;
                }
            }

            // finally do the division to get the point parameters t and u.
            double tSegment1 = (Math.Abs(sN) < 1e-9 ? 0.0 : sN / sD);
            double tSegment2 = (Math.Abs(tN) < 1e-9 ? 0.0 : tN / tD);

            // construct the point segment between both closest points.
            closest = new Segment3(s1P0 + tSegment1 * u, s2P0 + tSegment2 * v);
            return closest.Length;
        }

        /// <summary>
        /// Calculates the shortest distance between between two lines (infinite in 2 directions).
        ///
        /// Credits:
        /// - http://objectmix.com/graphics/880061-distance-between-two-3d-parametric-lines-3d-tutorial-needed.html
        /// - http://softsurfer.com/Archive/algorithm_0106/algorithm_0106.htm
        /// </summary>
        /// <param name="s1">Line 1</param>
        /// <param name="s2">Line 2</param>
        /// <returns>Distance</returns>
        public static double DistanceLineToLine(ref Segment3 s1, ref Segment3 s2)
        {
            Segment3 segment;
            return DistanceLineToLine(ref s1, ref s2, out segment);
        }

        /// <summary>
        /// Calculates the shortest distance between between two lines (infinite in 2 directions).
        ///
        /// Credits:
        /// - http://objectmix.com/graphics/880061-distance-between-two-3d-parametric-lines-3d-tutorial-needed.html
        /// - http://softsurfer.com/Archive/algorithm_0106/algorithm_0106.htm
        /// </summary>
        /// <param name="l1">Line 1</param>
        /// <param name="l2">Line 2</param>
        /// <param name="closest">Closest point segment</param>
        /// <returns>Distance</returns>
        public static double DistanceLineToLine(ref Segment3 l1, ref Segment3 l2, out Segment3 closest)
        {
            // Vectors between the segments
            Vector3D u = l1.P1 - l1.P0;
            Vector3D v = l2.P1 - l2.P0;

            return Segment3.DistanceLineToLine(ref l1.P0, ref u, ref l2.P0, ref v, out closest);
        }

        public static double DistanceLineToLine(ref Vector3D l1P0, ref Vector3D u, ref Vector3D l2P0, ref Vector3D v, out Segment3 closest, double maximumError = 1e-12)
        {
            if (maximumError < double.Epsilon)
            {
                throw new ArgumentException("The tolerance may not be less than double.Epsilon", "maximumError");
            }

            // first try to find a distance between the two closest points
            Vector3D w = l1P0 - l2P0;
            double a;
            Vector3D.Dot(ref u, ref u, out a);
            double b;
            Vector3D.Dot(ref u, ref v, out b);
            double c;
            Vector3D.Dot(ref v, ref v, out c);
            double d;
            Vector3D.Dot(ref u, ref w, out d);
            double e;
            Vector3D.Dot(ref v, ref w, out e);
            double z = a * c - b * b;
            double t1, t2;
            // For parallel lines t1 = 0 is fixed. Both d / b and e / c then give the same
            // projection, because u = k*v makes d / b = (k v·w) / (k c). The larger of b and c is
            // used as the divisor.
            if (z < maximumError)
            {
                t1 = 0.0;
                t2 = b > c ? d / b : e / c;
            }
            else
            {
                // No clamping is done here: t1 and t2 may have any value because the lines are
                // infinite.
                t1 = (b * e - c * d) / z;
                t2 = (a * e - b * d) / z;
            }


            // construct the point segment between both closest points.
            closest = new Segment3(l1P0 + t1 * u, l2P0 + t2 * v);
            return closest.Length;
        }

        /// <summary>
        /// Extends a segment by an specified amount of units at the start and the end of the segment
        /// </summary>
        /// <param name="segment">segment</param>
        /// <param name="atStart">amount of units to extend an start</param>
        /// <param name="atEnd">amount of units to extend an end</param>
        public static void ExtendBy(ref Segment3 segment, double atStart, double atEnd)
        {
            Vector3D v = default(Vector3D);
            Segment3.ToVector3(ref segment, out v);

            // The direction is made unit length so that atStart and atEnd are in distance units.
            // Negative amounts move the ends inward and shorten the segment.
            Vector3D.Normalize(ref v, out v);

            if (atStart != 0.0)
            {
                segment.P0 = segment.P0 - (atStart * v);
            }

            if (atEnd != 0.0)
            {
                segment.P1 = segment.P1 + (atEnd * v);
            }
        }

        /// <summary>
        /// Extends a segment to a specific location if the specific location is beyond start or end of the segment
        /// </summary>
        /// <param name="segment">segment</param>
        /// <param name="point">location of a location that need to be inside the segment, if it doesn't it will extend to the nearest limit</param>
        public static void ExtendTo(ref Segment3 segment, ref Vector3D point)
        {
            Vector3D projectedPoint;
            Segment3.ProjectTo(ref segment, ref point, out projectedPoint);
            // The point is first projected onto the infinite line, so t says which side it lies
            // on. A t inside [0, 1] leaves the segment unchanged.
            double t = Segment3.ClosestPoint(ref segment, ref projectedPoint);
            if (t > 1.0)
            {
                segment.P1 = projectedPoint;
            }
            else if (t < 0.0)
            {
                segment.P0 = projectedPoint;
            }
        }

        /// <summary>
        /// Computes the intersection of a segment and a triangle (abc)
        /// <para>var p = a + t * v = p1 + s * u</para>
        /// <para>Where v = segment or a direction ray and u is an arbitrary direction at abc</para>
        /// </summary>
        /// <param name="a">Triangle point a</param>
        /// <param name="b">Triangle point b</param>
        /// <param name="c">Triangle point c</param>
        /// <param name="segment">Segment that could intersect an specified triangle</param>
        /// <param name="point">intersection point</param>
        /// <returns>true for the segment intersects a triangle. False otherwise</returns>
        public static bool IntersectWith(ref Segment3 segment, ref Vector3D a, ref Vector3D b, ref Vector3D c, out Vector3D point)
        {
            // The out value is the default whenever the method returns false early. After the
            // plane test it keeps the plane hit even if that hit falls outside the triangle.
            point = default(Vector3D);

            Vector3D ab = Vector3D.Subtract(b, a);

            Vector3D ac = Vector3D.Subtract(c, a);

            // The normal n = ab × ac is zero for a degenerate triangle. In that case vn is zero
            // and the method returns false before any division by byf.
            Vector3D n = new Vector3D();
            Vector3D.Cross(ref ab, ref ac, out n);

            Vector3D v = default(Vector3D);
            Segment3.ToVector3(ref segment, out v);

            double vn;
            Vector3D.Dot(ref n, ref v, out vn);
            if (Math.Abs(vn) < 1e-09)
            {
                // Segment and plane are parallels
                return false;
            }

            // Plane parameter: t = -n·(P0 - a) / n·v. Both P0 and P1 lie on the segment, so only t
            // in [0, 1] counts as a hit.
            Vector3D ap = Vector3D.Subtract(segment.P0, a);
            double dot;
            Vector3D.Dot(ref n, ref ap, out dot);
            dot *= -1.0;

            double t = dot / vn;

            // check the t parameter is inside of segment length
            if (t < 0.0 || t > 1.0)
            {
                return false;
            }

            point = segment.P0 + (t * v);

            // Check if the found point is inside of the triangle
            double uu;
            Vector3D.Dot(ref ab, ref ab, out uu);
            double uv;
            Vector3D.Dot(ref ab, ref ac, out uv);
            double vv;
            Vector3D.Dot(ref ac, ref ac, out vv);

            Vector3D ip = Vector3D.Subtract(point, a);
            double ipu;
            Vector3D.Dot(ref ip, ref ab, out ipu);
            double ipv;
            Vector3D.Dot(ref ip, ref ac, out ipv);

            // bx and by are the barycentric weights of point along ab and ac, solved from the 2×2
            // Gram system. byf is the negated Gram determinant and is non-zero whenever n is
            // non-zero. The point lies inside or on the edges when bx, by ≥ 0 and bx + by ≤ 1.
            double byf = uv * uv - uu * vv;
            double bx = (uv * ipv - vv * ipu) / byf;

            if (bx < 0.0 || bx > 1.0)
            {
                return false;
            }

            double by = (uv * ipu - uu * ipv) / byf;

            // return true if y is not negative and the sum of x and y is less than or equal to 1.0
            return by >= 0.0 && bx + by <= 1.0;
        }

        /// <summary>
        /// Calculates the point "t" parameter over a segment equation
        /// p = a + t * u
        /// </summary>
        /// <param name="segment">segment</param>
        /// <param name="t">t parameter</param>
        /// <param name="point">computed point</param>
        public static void PointAt(ref Segment3 segment, double t, out Vector3D point)
        {
            // A coordinate that is equal at both ends is copied exactly rather than interpolated,
            // so axis-aligned segments give exact values. t is not clamped, so values outside [0,
            // 1] extrapolate.
            double tm1 = 1.0 - t;

            point.X = segment.P0.X == segment.P1.X ? segment.P0.X : tm1 * segment.P0.X + t * segment.P1.X;
            point.Y = segment.P0.Y == segment.P1.Y ? segment.P0.Y : tm1 * segment.P0.Y + t * segment.P1.Y;
            point.Z = segment.P0.Z == segment.P1.Z ? segment.P0.Z : tm1 * segment.P0.Z + t * segment.P1.Z;
        }

        /// <summary>
        /// projects a point to a segment
        /// </summary>
        /// <param name="segment">segment</param>
        /// <param name="point">point to project</param>
        /// <param name="projectedPoint">projected point</param>
        public static void ProjectTo(ref Segment3 segment, ref Vector3D point, out Vector3D projectedPoint)
        {
            Vector3D v = default(Vector3D);
            Segment3.ToVector3(ref segment, out v);

            Vector3D w = Vector3D.Subtract(point, segment.P0);
            double normSquared = v.LengthSquared();
            // Segments shorter than about 1e-6 units are treated as a point, and the projection
            // returns P0. t is not clamped, so the result can lie beyond either end on the
            // infinite line.
            double t = normSquared < 1e-12 ? 0.0 : Vector3D.Dot(v, w) / normSquared;

            projectedPoint = segment.P0 + (t * v);
        }

        /// <summary>
        /// Creates a sequence of segments using the input points IPoint sequence
        /// </summary>
        /// <param name="points">ordered sequence of points</param>
        /// <returns>Sequence of segments</returns>
        public static IEnumerable<Segment3> Sequence(IEnumerable<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            // Consecutive points are paired, so n points give n - 1 segments, and fewer than two
            // points give none. Because this is an iterator, the null check runs only when
            // enumeration starts, and a null element throws from the Segment3 constructor at that
            // time.
            using (IEnumerator<IPoint3> enumerator = points.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    IPoint3 prev = enumerator.Current;
                    while (enumerator.MoveNext())
                    {
                        IPoint3 current = enumerator.Current;
                        yield return new Segment3(prev, current);
                        prev = current;
                    }
                }
            }
        }

        /// <summary>
        /// Converts a Segment into a line vector from P0 to P1
        /// </summary>
        /// <param name="segment">segment</param>
        /// <returns>a line vector subtracting P0 from P1</returns>
        public static Vector3D ToVector3(Segment3 segment)
        {
            return Vector3D.Subtract(segment.P1, segment.P0);
        }

        /// <summary>
        /// Converts a Segment into a line vector from P0 to P1
        /// </summary>
        /// <param name="segment">segment</param>
        /// <param name="vector">a line vector subtracting P0 from P1</param>
        public static void ToVector3(ref Segment3 segment, out Vector3D vector)
        {
            Vector3D.Subtract(ref segment.P1, ref segment.P0, out vector);
        }

        public override bool Equals(object obj)
        {
            bool isEqual = false;
            // A boxed Segment3 is the only match, and a null obj fails the type test, so null
            // gives false.
            if (obj is Segment3) // This handles the null case
            {
                isEqual = this.Equals((Segment3)obj);
            }

            return isEqual;
        }

        /// <summary>
        ///     Indicates if the segment is equal with the other one
        /// </summary>
        /// <param name="other">other segment</param>
        public bool Equals(Segment3 other)
        {
            // Both ends are compared with AlmostEqual in their stored order, so a segment and its
            // reverse are not equal.
            return P0.AlmostEqual(other.P0) && P1.AlmostEqual(other.P1);
        }

        public override int GetHashCode()
        {
            // The hash rounds each end point to GeometryPrecision.HashCodeDecimalPlaces, and P1 is
            // multiplied by 17 so that swapping P0 and P1 usually gives a different hash, matching
            // Equals, which compares ends in order.
            return this.P0.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces)
                   ^ 17 * this.P1.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces);
        }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "Segment3(P0 = {0} ; P1 = {1})", P0.ToString(), P1.ToString());
        }
    }
}
