#region namespace

using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

#endregion

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// A Segment3 represents a line segment in 3D space, it has two end points.
    /// </summary>
    /// <remarks>
    /// REM: Currently this structure does not implement IEquatable(Of Segment3), .Net 3.5 has a bug in generic implementation.
    /// Earlier version of .Net Framework has this bug for structures with more that 2 unsigned numeric fields. This bug has
    /// been fixed in .Net Framework 4.0.
    /// </remarks>
    [Serializable]
    public partial struct Segment3
    {
        #region Constructors

        public Segment3(Vector3D p0, Vector3D p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public Segment3(Vector3D p0, IPoint3 p1)
        {
            P0 = p0;
            var p = p1;
            P1 = new Vector3D(p.X, p.Y, p.Z);
        }

        public Segment3(IPoint3 p0, Vector3D p1)
        {
            var p = p0;
            P0 = new Vector3D(p.X, p.Y, p.Z);
            P1 = p1;
        }

        public Segment3(IPoint3 p0, IPoint3 p1)
        {
            var p = p0;
            P0 = new Vector3D(p.X, p.Y, p.Z);
            p = p1;
            P1 = new Vector3D(p.X, p.Y, p.Z);
        }

        public Segment3(double x0, double y0, double z0,
            double x1, double y1, double z1)
        {
            P0 = new Vector3D(x0, y0, z0);
            P1 = new Vector3D(x1, y1, z1);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Get the length of current segment.
        /// </summary>
        /// <remarks>
        /// Segment with zero length is treated as Vector3(0, 0, 0).
        /// </remarks>
        public double Length
        {
            get { return ToVector3(this).Length; }
        }

        /// <summary>
        /// Gets square of the length of the Line.
        /// </summary>
        public double LengthSquared
        {
            get { return ToVector3(this).LengthSquared; }
        }

        /// <summary>
        /// Returns the mid point of the segment.
        /// </summary>
        public Vector3D MidPoint
        {
            get { return new Vector3D((P0 + P1) / 2); }
        }

        #endregion

        #region Operator Overloads

        /// <summary>
        /// Returns true if segments are equal
        /// </summary>
        /// <remarks>
        /// REM: Here we didn't use Tolerance, but exact compare....
        /// </remarks>
        public static bool operator ==(Segment3 left, Segment3 right)
        {
            return left.P0 == right.P0 && left.P1 == right.P1;
        }

        public static implicit operator Vector3D(Segment3 s)
        {
            return ToVector3(s);
        }

        public static bool operator !=(Segment3 left, Segment3 right)
        {
            return left.P0 != right.P0 || left.P1 != right.P1;
        }
        #endregion

        #region Public Methods

        public static double AbsAngleBetween(ref Segment3 segment1, ref Segment3 segment2)
        {
            var v1 = ToVector3(segment1);
            var v2 = ToVector3(segment2);
            // Both vectors are normalized, so the cross product length is the sine and the dot
            // product the cosine; Atan2 keeps the angle accurate near 0 and pi.
            var sin = Vector3D.CrossProduct(v1.Normalized, v2.Normalized);
            var cos = Vector3D.InnerProduct(v1.Normalized, v2.Normalized);
            return Math2.Atan2(sin.Length, cos);
        }

        public static double AbsAngleBetween(Segment3 segment1, Segment3 segment2)
        {
            return AbsAngleBetween(ref segment1, ref segment2);
        }

        public static double AngleBetween(ref Segment3 segment1, ref Segment3 segment2, ref Vector3D normal)
        {
            var v1 = ToVector3(segment1);
            var v2 = ToVector3(segment2);
            var sin = Vector3D.CrossProduct(v1.Normalized, v2.Normalized);
            var cos = Vector3D.InnerProduct(v1.Normalized, v2.Normalized);
            var angle = Math2.Atan2(sin.Length, cos);
            // The sign depends on which way the cross product points against the given normal, so
            // the same pair can give +angle or -angle depending on the normal.
            return normal.IsOppositeDirection(sin) ? -angle : angle;
        }

        public static double AngleBetween(Segment3 segment1, Segment3 segment2, ref Vector3D normal)
        {
            return AngleBetween(ref segment1, ref segment2, ref normal);
        }

        /// <summary>
        /// Get the closest point of the segment.
        /// </summary>
        public static double ClosestPoint(ref Segment3 segment, ref Vector3D point)
        {
            // Returns the projection parameter of the point along P0→P1, not a point.
            return point.ProjectionParameter(segment.P0, segment.P1);
        }

        /// <summary>
        /// Get the distance from the line to a given point.
        /// </summary>
        public static double Distance(ref Segment3 segment, ref Vector3D point)
        {
            var l = point.ProjectedOn(segment.P0, segment.P1);
            return Vector3D.EuclideanDistance(l, point);
        }

        /// <summary>
        /// Get the distance between two segments.
        /// </summary>
        public static double Distance(ref Segment3 s1, ref Segment3 s2)
        {
            Segment3 closest;
            return Distance(ref s1, ref s2, out closest);
        }

        /// <summary>
        /// Get the distance between two segments.
        /// </summary>
        public static double Distance(ref Segment3 s1, ref Segment3 s2, out Segment3 closest)
        {
            var u = s1.P1 - s1.P0;
            var v = s2.P1 - s2.P0;
            // Passes u and v as direction vectors, so the callee expects a start point plus an
            // offset, not two end points.
            return Distance(ref s1.P0, ref u, ref s2.P0, ref v, out closest);
        }

        /// <summary>
        /// Get the distance between two segments. This is the actual implementation for calculating distances between segments.
        /// </summary>
        public static double Distance(
            ref Vector3D s1P0, ref Vector3D u,
            ref Vector3D s2P0, ref Vector3D v, out Segment3 closest, double maximumError = 1e-12)
        {
            var p0 = s1P0;
            var q0 = s2P0;
            var w0 = p0 - q0;
            var a = Vector3D.InnerProduct(u, u);
            var b = Vector3D.InnerProduct(u, v);
            var c = Vector3D.InnerProduct(v, v);
            var d = Vector3D.InnerProduct(u, w0);
            var e = Vector3D.InnerProduct(v, w0);
            // dnom is |u|²|v|² − (u·v)², zero when the segments are parallel; below maximumError
            // the segments are treated as parallel and s is fixed at 0.
            var dnom = a*c - b*b; // Denominator.
            double sc, sn, sd;
            double tc, tn, td;
            if (dnom < maximumError)
            {
                sn = 0.0; // To prevent possible division by 0.0 later.
                sd = 1.0;
                tn = e;
                td = c;
            }
            else
            {
                // sn/sd and tn/td are the closest-point parameters of the infinite lines; they are
                // clamped to [0,1] below so the result stays on both segments.
                sn = b*e - c*d;
                sd = dnom;
                tn = a*e - b*d;
                td = dnom;
                // When s is clamped to an end of the first segment, t is recomputed for that end
                // point: t = e/c at s = 0, (e+b)/c at s = 1.
                if (sn < 0.0)
                {
                    sn = 0.0;
                    tn = e;
                    td = c;
                }
                else if (sn > sd)
                {
                    sn = sd;
                    tn = e + b;
                    td = c;
                }
            }

            // When t is clamped, s is recomputed against that end of the second segment and
            // clamped again to [0,1].
            if (tn < 0.0)
            {
                tn = 0.0;
                if (-d < 0.0)
                {
                    sn = 0.0;
                }
                else if (-d > a)
                {
                    sn = sd;
                }
                else
                {
                    sn = -d;
                    sd = a;
                }
            }
            else if (tn > td)
            {
                tn = td;
                if (-d + b < 0.0)
                {
                    sn = 0.0;
                }
                else if (-d + b > a)
                {
                    sn = sd;
                }
                else
                {
                    sn = -d + b;
                    sd = a;
                }
            }
            // ReSharper disable once CompareOfFloatsByEqualityOperator
            sc = sn == 0 ? 0.0 : sn/sd;
            // ReSharper disable once CompareOfFloatsByEqualityOperator
            tc = tn == 0 ? 0.0 : tn/td;
            // delta is the vector between the two closest points, so its length is the distance.
            var delta = sc*u - tc*v + w0;
            closest = new Segment3(s1P0 + (sc*u), s2P0 + (tc*v));
            return delta.Length;
        }

        /// <summary>
        /// Get the distance between lines.
        /// </summary>
        /// <remarks>
        /// Both lines are considered as lines of infinite length, extended from the end points.
        /// </remarks>
        public static double DistanceLineToLine(ref Segment3 s1, ref Segment3 s2)
        {
            Segment3 closest;
            return DistanceLineToLine(ref s1, ref s2, out closest);
        }

        /// <summary>
        /// Get the distance between lines and the closest points on both lines.
        /// </summary>
        public static double DistanceLineToLine(ref Segment3 l1, ref Segment3 l2, out Segment3 closest)
        {
            var u = l1.P1 - l1.P0;
            var v = l2.P1 - l2.P0;
            return DistanceLineToLine(ref l1.P0, ref u, ref l2.P0, ref v, out closest);
        }

        /// <summary>
        /// Get the distance between lines and the closest points on both lines. This is the actual implementation for
        /// calculating distances between lines
        /// </summary>
        public static double DistanceLineToLine(
            ref Vector3D l1P0, ref Vector3D u,
            ref Vector3D l2P0, ref Vector3D v, out Segment3 closest, double maximumError = 1e-12)
        {
            var p0 = l1P0;
            var q0 = l2P0;
            var w0 = p0 - q0;
            var a = Vector3D.InnerProduct(u, u);
            var b = Vector3D.InnerProduct(u, v);
            var c = Vector3D.InnerProduct(v, v);
            var d = Vector3D.InnerProduct(u, w0);
            var e = Vector3D.InnerProduct(v, w0);
            var dnom = a*c - b*b; // Denominator.
            double sn, sd, tn, td;
            // For parallel lines any point works; the first line's start is taken and the second
            // line's parameter is e/c.
            if (dnom < maximumError)
            {
                sn = 0;
                sd = 1;
                tn = e;
                td = c;
            }
            else
            {
                sn = b*e - c*d;
                sd = dnom;
                tn = a*e - b*d;
                td = dnom;
            }

            // ReSharper disable once CompareOfFloatsByEqualityOperator
            var sN = sn == 0 ? 0.0 : sn/sd;
            // ReSharper disable once CompareOfFloatsByEqualityOperator
            var tN = tn == 0 ? 0.0 : tn/td;
            var delta = (sN*u - tN*v + w0);
            closest = new Segment3(l1P0 + (sN*u), l2P0 + (tN*v));
            return delta.Length;
        }

        /// <summary>
        /// Add extension to two ends of the line.
        /// </summary>
        public static void ExtendBy(ref Segment3 segment, double atStart, double atEnd)
        {
            var v = ToVector3(segment).Normalized;
            // Negative amounts shorten the segment at that end. A zero-length segment has no
            // direction to extend along.
            segment.P0 -= (atStart*v);
            segment.P1 += (atEnd*v);
        }

        /// <summary>
        /// Extend the segment so that it reaches the projection of the specified point; the segment is never shortened.
        /// </summary>
        public static void ExtendTo(ref Segment3 segment, ref Vector3D point)
        {
            Vector3D v;
            ProjectTo(ref segment, ref point, out v); // this is the target point
            // v1 < 0 means the projection lies before P0, v2 > 0 means past P1; only the end on
            // that side moves, so the segment never shrinks.
            var v1 = Vector3D.InnerProduct((v - segment.P0), segment);
            var v2 = Vector3D.InnerProduct((v - segment.P1), segment);

            segment.P0 = v1 < 0 ? v : segment.P0;
            segment.P1 = v2 > 0 ? v : segment.P1;
        }

        /// <summary>
        /// Returns true if the segment intersects the triangle (a, b, c). The point receives the intersection point,
        /// or the start point of the segment if there is no intersection.
        /// </summary>
        public static bool IntersectWith(ref Segment3 segment, ref Vector3D a, ref Vector3D b, ref Vector3D c,
            out Vector3D point)
        {
            point = segment.P0;
            var direction = ToVector3(segment);
            var edge1 = b - a;
            var edge2 = c - a;
            var pv = Vector3D.CrossProduct(direction, edge2);
            var det = Vector3D.InnerProduct(edge1, pv);
            // Möller–Trumbore test: a near-zero determinant means the segment is parallel to the
            // triangle's plane, which is reported as no hit.
            if (det > -1e-12 && det < 1e-12)
            {
                return false;
            }

            var tv = segment.P0 - a;
            var u = Vector3D.InnerProduct(tv, pv) / det;
            // u and w are barycentric coordinates; the hit lies in the triangle only if u ≥ 0, w ≥
            // 0 and u + w ≤ 1.
            if (u < 0 || u > 1)
            {
                return false;
            }

            var qv = Vector3D.CrossProduct(tv, edge1);
            var w = Vector3D.InnerProduct(direction, qv) / det;
            if (w < 0 || u + w > 1)
            {
                return false;
            }

            var t = Vector3D.InnerProduct(edge2, qv) / det;
            // t is measured in units of the whole segment, so limiting it to [0,1] rejects hits on
            // the line beyond either end point.
            if (t < 0 || t > 1)
            {
                return false;
            }

            point = segment.P0 + (t*direction);
            return true;
        }

        /// <summary>
        /// Get the point at a parameter.
        /// </summary>
        public static void PointAt(ref Segment3 segment, double t, out Vector3D point)
        {
            // t is not clamped; values outside [0,1] give points on the line past the ends.
            point = segment.P0 + (t*ToVector3(segment));
        }

        /// <summary>
        /// Given a segment and a random 3d point, calculate the projected point on that segment, which refers to the
        /// closest point of the segment to the given point.
        /// </summary>
        public static void ProjectTo(ref Segment3 segment, ref Vector3D point, out Vector3D projectedPoint)
        {
            projectedPoint = point.ProjectedOn(segment.P0, segment.P1);
        }

        /// <summary>
        /// Lazily pairs consecutive points: n points give n − 1 segments, and zero or one point
        /// gives none.
        /// </summary>
        public static IEnumerable<Segment3> Sequence(IEnumerable<IPoint3> points)
        {
            IPoint3 previous = null;
            var first = true;
            foreach (var point in points)
            {
                if (!first)
                {
                    yield return new Segment3(previous, point);
                }
                previous = point;
                first = false;
            }
        }

        /// <summary>
        /// Convert a segment to a vector pointing from P0 to P1.
        /// </summary>
        public static Vector3D ToVector3(Segment3 segment)
        {
            Vector3D vector3;
            ToVector3(ref segment, out vector3);
            return vector3;
        }

        public static void ToVector3(ref Segment3 segment, out Vector3D vector)
        {
            vector = segment.P1 - segment.P0;
        }
        #endregion

        #region Hash Code/Equals overrides

        /// <summary>
        /// Returns true if this object is a Segment3 and the source of both of the Segment3 instances are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Segment3 && Equals((Segment3) obj);
        }

        /// <summary>
        /// Returns true if the line given is the same as current instance
        /// </summary>
        public bool Equals(Segment3 other)
        {
            var segment = other;
            return P0 == segment.P0 && P1 == segment.P1;
        }

        /// <summary>
        /// Gets the hash code for the source of the Segment3.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var code = P0.GetHashCode();
                // Mixes the two hashes in order, so swapping P0 and P1 usually changes the hash,
                // matching the ordered equality check.
                code ^= P1.GetHashCode() + (int)0x9E3779B9 + (code << 6) + (code >> 2);
                return code;
            }
        }

        public override string ToString()
        {
            return string.Format("P0:{0}, P1:{1}", P0, P1);
        }
        #endregion
    }
}
