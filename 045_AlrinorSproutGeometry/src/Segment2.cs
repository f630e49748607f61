using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    ///   A two-dimensional line segment.
    /// </summary>
    [Serializable]
    public struct Segment2 : IEquatable<Segment2>
    {
        #region FIELDS

        /// <summary>
        ///   The start point of the segment.
        /// </summary>
        public Vector2D P0;
        /// <summary>
        ///   The end point of the segment.
        /// </summary>
        public Vector2D P1;

        #endregion // FIELDS

        #region CONSTRUCTORS

        /// <summary>
        ///   Initializes a new instance of the <see cref="Segment2"/> structure.
        /// </summary>
        /// <param name="p0">
        ///   The start point of the segment.
        /// </param>
        /// <param name="p1">
        ///   The end point of the segment.
        /// </param>
        public Segment2(Vector2D p0, Vector2D p1)
        {
            // Initialize the members
            this.P0 = p0;
            this.P1 = p1;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Segment2"/> structure.
        /// </summary>
        /// <param name="p0">
        ///   The start point of the segment.
        /// </param>
        /// <param name="p1">
        ///   The end point of the segment.
        /// </param>
        public Segment2(Vector2D p0, IPoint2 p1)
        {
            // Check arguments
            if (p1 == null)
            {
                throw new ArgumentNullException("p1");
            }

            // Initialize the members
            this.P0 = p0;
            this.P1 = p1.ToVector2();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Segment2"/> structure.
        /// </summary>
        /// <param name="p0">
        ///   The start point of the segment.
        /// </param>
        /// <param name="p1">
        ///   The end point of the segment.
        /// </param>
        public Segment2(IPoint2 p0, Vector2D p1)
        {
            // Check arguments
            if (p0 == null)
            {
                throw new ArgumentNullException("p0");
            }

            // Initialize the members
            this.P0 = p0.ToVector2();
            this.P1 = p1;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Segment2"/> structure.
        /// </summary>
        /// <param name="p0">
        ///   The start point of the segment.
        /// </param>
        /// <param name="p1">
        ///   The end point of the segment.
        /// </param>
        public Segment2(IPoint2 p0, IPoint2 p1)
        {
            // Check arguments
            if (p0 == null)
            {
                throw new ArgumentNullException("p0");
            }
            if (p1 == null)
            {
                throw new ArgumentNullException("p1");
            }

            // Initialize the members
            this.P0 = p0.ToVector2();
            this.P1 = p1.ToVector2();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Segment2"/> structure.
        /// </summary>
        /// <remarks>
        ///   Overloaded constructor taking two full pairs of 
        ///   Cartesian coordinate, or two <see cref="IPoint2"/>
        ///   objects.
        /// </remarks>
        /// <param name="x0">
        ///   The x-coordinate of the start of the segment.
        /// </param>
        /// <param name="y0">
        ///   The y-coordinate of the start of the segment.
        /// </param>
        /// <param name="x1">
        ///   The x-coordinate of the end of the segment.
        /// </param>
        /// <param name="y1">
        ///   The y-coordinate of the end of the segment.
        /// </param>
        public Segment2(double x0, double y0, double x1, double y1)
        {
            // Initialize the members
            this.P0 = new Vector2D(x0, y0);
            this.P1 = new Vector2D(x1, y1);
        }

        #endregion // CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        ///   The length of the segment.
        /// </summary>
        public double Length
        {
            get
            {
                double result;
                Vector2D.Distance(ref this.P0, ref this.P1, out result);
                return result;
            }
        }

        /// <summary>
        ///   The squared length of the segment.
        /// </summary>
        public double LengthSquared
        {
            get
            {
                double result;
                Vector2D.DistanceSquared(ref this.P0, ref this.P1, out result);
                return result;
            }
        }

        /// <summary>
        ///   The midpoint of the segment.
        /// </summary>
        public Vector2D MidPoint
        {
            get
            {
                return (this.P0 + this.P1) / 2;
            }
        }

        /// <summary>
        ///   The normal to the segment.
        /// </summary>
        public Vector2D Normal
        {
            get
            {
                // The direction is turned a quarter turn. For a direction (1,2) this gives (-2,1),
                // which is perpendicular.
                return new Vector2D(-(this.P1.Y - this.P0.Y), this.P1.X - this.P0.X);
            }
        }

        /// <summary>
        ///   The change in x.
        /// </summary>
        public double DX
        {
            get
            {
                return this.P1.X - this.P0.X;
            }
        }

        /// <summary>
        ///   The change in y.
        /// </summary>
        public double DY
        {
            get
            {
                return this.P1.Y - this.P0.Y;
            }
        }

        /// <summary>
        ///   The direction of the segment.
        /// </summary>
        public Vector2D Direction
        {
            get
            {
                return this.P1 - this.P0;
            }
        }

        /// <summary>
        ///   The slope of the segment.
        /// </summary>
        /// <remarks>
        ///   The slope of the segment is defined as delta-y over 
        ///   delta-x. 
        ///   For vertical segments, if the end point is "higher" 
        ///   than the start point, the result is the largest double value; 
        ///   otherwise, the smallest double value.
        /// </remarks>
        public double Slope
        {
            get
            {
                double dx = this.DX;
                if (MathPrecision.AlmostZero(dx))
                {
                    // A vertical segment returns a sentinel instead of infinity. Segments with
                    // equal end points also count as vertical and get double.MinValue.
                    return (P1.Y > P0.Y) ? double.MaxValue : double.MinValue;
                }
                return this.DY / dx;
            }
        }

        /// <summary>
        ///   The y-intercept of the line through the segment.
        /// </summary>
        /// <remarks>
        ///   For vertical segments, if the end point is "higher" 
        ///   than the start point, the result is the largest double value; 
        ///   otherwise, the smallest double value.
        /// </remarks>
        public double AbsY
        {
            get
            {
                double dx = this.DX;
                if (MathPrecision.AlmostZero(dx))
                {
                    return (P1.Y > P0.Y) ? double.MaxValue : double.MinValue;
                }
                // This is b = y0 - m*x0. For example, a segment from (1,3) to (2,5) has slope 2
                // and intercept 1.
                return P0.Y - (this.DY / dx) * P0.X;
            }
        }

        #endregion // PROPERTIES

        #region Operators

        /// <summary>
        ///   Gets a new <see cref="Vector2D"/> object from the end points of this 
        ///   <see cref="Segment2"/>.
        /// </summary>
        /// <param name="segment">
        ///   The <see cref="Segment2"/> to convert.</param>
        /// <returns>
        ///   A new <see cref="Vector2D"/> object from the end points of this 
        ///   <see cref="Segment2"/>.
        /// </returns>
        public static implicit operator Vector2D(Segment2 segment)
        {
            // The result is the direction vector P1 - P0, not a point.
            return ToVector2(segment);
        }

        /// <summary>
        ///   Equality operator.
        /// </summary>
        public static bool operator ==(Segment2 left, Segment2 right)
        {
            return left.Equals(right);
        }

        /// <summary>
        ///   Inequality operator.
        /// </summary>
        public static bool operator !=(Segment2 left, Segment2 right)
        {
            return !(left == right);
        }

        #endregion // Operators

        #region STATIC METHODS

        /// <summary>
        ///   Computes the absolute angle between the specified segments.
        /// </summary>
        /// <param name="segment1">
        ///   The first segment to check.
        /// </param>
        /// <param name="segment2">
        ///   The second segment to check.
        /// </param>
        /// <returns>
        ///   The absolute angle between the specified segments, in radians.
        /// </returns>
        public static double AbsAngleBetween(
            ref Segment2 segment1,
            ref Segment2 segment2)
        {
            // Convert the segments to vectors
            Vector2D vector1;
            ToVector2(ref segment1, out vector1);
            Vector2D vector2;
            ToVector2(ref segment2, out vector2);

            // Calculate the angle
            return Vector2D.AbsAngleBetween(vector1, vector2);
        }

        /// <summary>
        ///   Computes the angle between the specified segments.
        /// </summary>
        /// <param name="segment1">
        ///   The first segment to check.
        /// </param>
        /// <param name="segment2">
        ///   The second segment to check.
        /// </param>
        /// <returns>
        ///   The angle between the specified segments, in radians.
        /// </returns>
        public static double AngleBetween(
            ref Segment2 segment1,
            ref Segment2 segment2)
        {
            // Convert the segments to vectors
            Vector2D vector1;
            ToVector2(ref segment1, out vector1);
            Vector2D vector2;
            ToVector2(ref segment2, out vector2);

            // Calculate the angle
            return Vector2D.AngleBetween(vector1, vector2);
        }

        /// <summary>
        ///   Gets the closest fractional position of the specified point to the target segment.
        /// </summary>
        /// <param name="segment">
        ///   The target segment.
        /// </param>
        /// <param name="point">
        ///   The target point.
        /// </param>
        /// <returns>
        ///   The closed fractional position of the point to the target segment.
        /// </returns>
        /// <remarks>
        ///   The closest point of a line segment to a given point.
        /// </remarks>
        public static double ClosestPoint(ref Segment2 segment, ref Vector2D point)
        {
            // Construct a vector to the endpoints
            Vector2D vector;
            ToVector2(ref segment, out vector);
            double lengthSquared = vector.LengthSquared();
            Vector2D pointVectorStart;
            Vector2D.Subtract(ref point, ref segment.P0, out pointVectorStart);

            // Let's just check the length we're at
            Vector2D pointVectorEnd;
            Vector2D.Subtract(ref point, ref segment.P1, out pointVectorEnd);
            double t = 0;
            if (lengthSquared > 0)
            {
                // According to book, it's more efficient to be extensive here
                // over making the vectors, computing the dot product, checking 
                // for overflow then division (as oppossed to the one division at the end)
                if (pointVectorStart.LengthSquared() <= pointVectorEnd.LengthSquared())
                {
                    // Point is closer to the start than the end
                    t = Vector2D.Dot(pointVectorStart, vector) / lengthSquared;
                }
                else
                {
                    // Point is closer to the end than the start
                    t = 1 + Vector2D.Dot(pointVectorEnd, vector) / lengthSquared;
                }
            }

            return t;
        }

        /// <summary>
        ///   Gets the distance between the target segment and the specified point.
        /// </summary>
        /// <param name="segment">
        ///   The target segment.
        /// </param>
        /// <param name="point">
        ///   The target point.
        /// </param>
        /// <returns>
        ///   The distance between the target segment and the specified point.
        /// </returns>
        /// <seealso cref="Point2.DistanceSquared(Point2, Point2)"/>
        public static double Distance(ref Segment2 segment, ref Vector2D point)
        {
            // Get the projected point
            Vector2D projectedPoint;
            double t = System.Math.Max(0.0, System.Math.Min(1.0, ClosestPoint(ref segment, ref point)));
            PointAt(ref segment, t, out projectedPoint);

            // Get the distance
            return (point - projectedPoint).Length();
        }

        /// <summary>
        ///   Gets the squared distance between the target segment and the specified point.
        /// </summary>
        /// <param name="segment">
        ///   The target segment.
        /// </param>
        /// <param name="point">
        ///   The target point.
        /// </param>
        /// <returns>
        ///   The squared distance between the target segment and the specified point.
        /// </returns>
        /// <seealso cref="Point2.DistanceSquared(Point2, Point2)"/>
        public static double DistanceSquared(
            ref Segment2 segment,
            ref Vector2D point)
        {
            // Get the projected point
            Vector2D projectedPoint;
            double t = System.Math.Max(0.0, System.Math.Min(1.0, ClosestPoint(ref segment, ref point)));
            PointAt(ref segment, t, out projectedPoint);

            // Get the squared distance
            return (point - projectedPoint).LengthSquared();
        }

        /// <summary>
        ///   Extends the length of the specified segment by the amount supplied.
        /// </summary>
        /// <param name="segment">
        ///   The segment to extend.
        /// </param>
        /// <param name="atStart">
        ///   The amount by which to extend the segment at the start.
        /// </param>
        /// <param name="atEnd">
        ///   The amount by which to extend the segment at the end.
        /// </param>
        public static void ExtendBy(ref Segment2 segment, double atStart, double atEnd)
        {
            // Get the vector from the segment start to end
            Vector2D vector;
            ToVector2(ref segment, out vector);

            // Get the normalized form of the vector and extend
            // it by the specified amounts
            Vector2D.Normalize(ref vector, out vector);
            if (atStart != 0.0)
            {
                // P0 moves backward and P1 moves forward along the unit direction. Negative
                // amounts shorten the segment.
                segment.P0 = segment.P0 - (atStart * vector);
            }
            if (atEnd != 0.0)
            {
                segment.P1 = segment.P1 + (atEnd * vector);
            }
        }

        /// <summary>
        ///  Extends the length of the segment, if necessary, to terminate at 
        ///  the specified point.
        /// </summary>
        /// <param name="segment">
        ///   The segment to extend.
        /// </param>
        /// <param name="point">
        ///   The end point to which to extend the segment.
        /// </param>
        public static void ExtendTo(
            ref Segment2 segment, 
            ref Vector2D point)
        {
            // Get the projection to the line
            Vector2D projectedPoint;
            // The point is projected first, so the segment only ever grows along its own line. A
            // point within the span, with t from 0 to 1, leaves the segment unchanged.
            ProjectTo(ref segment, ref point, out projectedPoint);

            // Check where the point is along the line
            double t = ClosestPoint(ref segment, ref projectedPoint);
            if (t > 1.0)
            {
                // Extend p1 to the specified point
                segment.P1 = projectedPoint;
            }
            else if (t < 0.0)
            {
                // Extend p0 to the specified point
                segment.P0 = projectedPoint;
            }
        }

        /// <summary>
        ///   Determines whether the specified segments cross or intersect.
        /// </summary>
        /// <remarks>
        ///   This is an overloaded method that does not take the point of 
        ///   intersection.
        /// </remarks>
        /// <param name="first">
        ///   The first segment to check.
        /// </param>
        /// <param name="second">
        ///   The second segment to check.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified segments cross or intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool Intersects(Segment2 first, Segment2 second)
        {
            // Check for end-point intersections
            if (first.P0.Equals(second.P0) || first.P0.Equals(second.P1) ||
                first.P1.Equals(second.P0) || first.P1.Equals(second.P1))
            {
                return true;
            }

            // Get lines
            var x0 = new Vector2D(first.P0.X, first.P0.Y);
            Vector2D lineVector1;
            ToVector2(ref first, out lineVector1);
            var x1 = new Vector2D(second.P0.X, second.P0.Y);
            Vector2D lineVector2;
            ToVector2(ref second, out lineVector2);

            // Get dot products for squared lengths of the segments.
            double dotLine1 = Vector2D.Dot(lineVector1, lineVector1);
            double dotLine2 = Vector2D.Dot(lineVector2, lineVector2);

            // Squared lengths near zero mean a segment has collapsed to a point. This case is
            // handled before the cross products, which would be zero and would misreport the
            // segments as parallel.
            if (MathPrecision.AlmostZero(dotLine1) && MathPrecision.AlmostZero(dotLine2))
            {
                // Both line segments are single points, just compare
                // to see if they are the same
                return (first.P0.Equals(second.P0));
            }
            if (MathPrecision.AlmostZero(dotLine1))
            {
                // First segment is a single point, so treat is as a ray
                // and find distance between this point and other segment
                return (MathPrecision.AlmostZero(Segment2.Distance(ref second, ref x0)));
            }
            if (MathPrecision.AlmostZero(dotLine2))
            {
                // Second segment is a single point, so treat is as a ray
                // and find distance between this point and the other segment
                return (MathPrecision.AlmostZero(Segment2.Distance(ref first, ref x1)));
            }

            // Check for parallels
            Vector2D delta = x1 - x0;
            // A zero perp-dot of the start-to-start offset with the first direction means the
            // second start lies on the first segment's line. That makes the segments collinear,
            // not just parallel.
            double x0Cross = Vector2D.PerpDot(delta, lineVector1);
            if (MathPrecision.AlmostZero(x0Cross))
            {
                // Segments are parallel, but do they overlap?
                // Apply x-axis, we know there is not a slope problem,
                // because the segments are truly parallel
                return ((second.P0.X - first.P0.X) < 0) != ((second.P0.X - first.P1.X) < 0) ||
                       !((second.P0.Y - first.P0.Y < 0) == (second.P0.Y - first.P1.Y < 0)) ||
                       (MathPrecision.AlmostZero(Vector2D.PerpDot(lineVector1, lineVector2)) &&
                        (((second.P1.X - first.P0.X) < 0) != ((second.P1.X - first.P1.X) < 0) ||
                         ((second.P1.Y - first.P0.Y) < 0) != ((second.P1.Y - first.P1.Y) < 0) ||
                         ((first.P0.X - second.P0.X) < 0) != ((first.P0.X - second.P1.X) < 0) ||
                         ((first.P0.Y - second.P0.Y) < 0) != ((first.P0.Y - second.P1.Y) < 0)));
            }

            // A zero value here with x0Cross nonzero means parallel, separate lines.
            double x1Cross = Vector2D.PerpDot(lineVector1, lineVector2);
            if (MathPrecision.AlmostZero(x1Cross))
            {
                // Lines are parallel, no intersection can occur
                return false;
            }

            // Real crossover, seek them out
            double up = Vector2D.PerpDot(delta, lineVector2) / x1Cross;
            double left = x0Cross / x1Cross;

            // Finally, if the up and left percentages are within 100%, then the segments
            // do intersect
            return ((up >= 0) && (up <= 1) && (left >= 0) && (left <= 1));
        }

        /// <summary>
        ///   Determines whether the specified segments cross or intersect.
        /// </summary>
        /// <param name="first">
        ///   The first segment to check.
        /// </param>
        /// <param name="second">
        ///   The second segment to check.
        /// </param>
        /// <param name="intersection">
        ///   When this method returns, contains the point of intersection.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified segments cross or intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool Intersects(Segment2 first, Segment2 second, out Vector2D intersection)
        {
            // The following is an optimization over the 
            // check of end points in the above overload.
            if (first.P0.Equals(second.P0) || first.P0.Equals(second.P1))
            {
                intersection = first.P0;
                return true;
            }
            if (first.P1.Equals(second.P0) || first.P1.Equals(second.P1))
            {
                intersection = first.P1;
                return true;
            }

            // Only the second segment's slope and intercept are passed. The first segment's own
            // line is read from its fields inside the call.
            return IntersectsSegment(
                ref first, 
                ref second.P0, 
                ref second.P1, 
                second.Slope, 
                second.AbsY, 
                out intersection);
        }

        /// <summary>
        ///   Determines whether the two specified pairs of points and directions
        ///   intersect as segments.
        /// </summary>
        /// <param name="p0">
        ///   The first point.
        /// </param>
        /// <param name="d0">
        ///   The first direction.
        /// </param>
        /// <param name="p1">
        ///   The second point.
        /// </param>
        /// <param name="d1">
        ///   The second direction.
        /// </param>
        /// <param name="intersection">
        ///   When this method returns, contains the point of intersection.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified segments intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool Intersects(
            IPoint2 p0, 
            Vector2D d0,
            IPoint2 p1,
            Vector2D d1,
            out Vector2D intersection)
        {
            // Check arguments
            if (p0 == null)
            {
                throw new ArgumentNullException("p0");
            }
            if (p1 == null)
            {
                throw new ArgumentNullException("p1");
            }

            return Segment2.Intersects(
                p0.ToVector2(), 
                d0,
                p1.ToVector2(),
                d1,
                out intersection);
        }

        /// <summary>
        ///   Determines whether the two specified pairs of points and directions
        ///   intersect as segments.
        /// </summary>
        /// <param name="p0">
        ///   The first point.
        /// </param>
        /// <param name="d0">
        ///   The first direction.
        /// </param>
        /// <param name="p1">
        ///   The second point.
        /// </param>
        /// <param name="d1">
        ///   The second direction.
        /// </param>
        /// <param name="intersection">
        ///   When this method returns, contains the point of intersection.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified segments intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool Intersects(
            Vector2D p0,
            Vector2D d0,
            Vector2D p1,
            Vector2D d1,
            out Vector2D intersection)
        {
            // Each line is written as a*x + b*y = c with the normal (d.Y, -d.X). For example,
            // direction (1,0) through (0,2) gives 0x - 1y = -2.
            double a1 = d0.Y;
            double b1 = -d0.X;
            // a1x+b1y
            double c1 = (a1 * p0.X) + (b1 * p0.Y);  // c1 = a1*x1+b1*y1 

            double a2 = d1.Y;
            double b2 = -d1.X;
            // a2x+b2y
            double c2 = (a2 * p1.X) + (b2 * p1.Y);

            // det is a1*b2 - a2*b1. A value near zero means the directions are parallel, and the
            // out value is then NaN rather than zero.
            double det = a1 * b2 + a2 * b1 * -1.0;

            if (MathPrecision.AlmostZero(det))
            {
                intersection = Vector2D.NaN;
                return false;
            }

            // This solves the 2x2 system by Cramer's rule. The result is the crossing of the
            // infinite lines, with no check that it lies within either span, even though true is
            // returned.
            intersection.X = ((b2 * c1) + (b1 * c2 * -1.0)) / det;
            intersection.Y = ((a1 * c2) + (a2 * c1 * -1.0)) / det;

            return true;

        }

        /// <summary>
        ///   Determines whether the specified pairs of points and directions
        ///   describe an arrow and a segment and those cross.
        /// </summary>
        /// <param name="r">
        ///   The first point.
        /// </param>
        /// <param name="rd">
        ///   The first direction.
        /// </param>
        /// <param name="p">
        ///   The second point.
        /// </param>
        /// <param name="pd">
        ///   The second direction.
        /// </param>
        /// <param name="intersection">
        ///   When this method returns, contains the point of intersection.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified arrow and segment intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool IntersectsRay(
            IPoint2 r,
            Vector2D rd,
            IPoint2 p,
            Vector2D pd,
            out Vector2D intersection)
        {
            // Check arguments
            if (r == null)
            {
                throw new ArgumentNullException("r");
            }
            if (p == null)
            {
                throw new ArgumentNullException("p");
            }

            return Segment2.IntersectsRay(
                r.ToVector2(),
                rd,
                p.ToVector2(),
                pd,
                out intersection);
        }

        /// <summary>
        ///   Determines whether the specified pairs of points and directions
        ///   describe an arrow and a segment and those cross.
        /// </summary>
        /// <param name="r">
        ///   The first point.
        /// </param>
        /// <param name="rd">
        ///   The first direction.
        /// </param>
        /// <param name="p">
        ///   The second point.
        /// </param>
        /// <param name="pd">
        ///   The second direction.
        /// </param>
        /// <param name="intersection">
        ///   When this method returns, contains the point of intersection.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified arrow and segment intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool IntersectsRay(
            Vector2D r,
            Vector2D rd,
            Vector2D p,
            Vector2D pd,
            out Vector2D intersection)
        {
            // Both point and direction pairs become segments. The first becomes the ray and the
            // second the segment.
            Segment2 s = new Segment2(p, p + pd);
            return Segment2.IntersectsRay(
                new Segment2(r, r + rd), 
                s,
                out intersection);
        }

        /// <summary>
        ///   Determines whether the specified segment describes an arrow
        ///   and crosses the target segment.
        /// </summary>
        /// <param name="ray">
        ///   The segment that describes the arrow. 
        ///   This segment is used as an arrow, 
        /// </param>
        /// <param name="s">
        ///   The segment to check.
        /// </param>
        /// <param name="intersection">
        ///   When this method returns, contains the point of intersection.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if the specified arrow and segment intersect; 
        ///   otherwise, <see langword="false"/>.
        /// </returns>
        public static bool IntersectsRay(
            Segment2 ray, 
            Segment2 s, 
            out Vector2D intersection)
        {
            // Get the ray slopes
            double slope = ray.Slope;
            double absy = ray.AbsY;

            // Check if they intersect
            return IntersectsRay(
                ref s, 
                ref ray.P0, 
                ref ray.P1, 
                slope, 
                absy, 
                out intersection);
        }

        /// <summary>
        ///   Finds the point at the specified relative location on the target segment.
        /// </summary>
        /// <param name="segment">
        ///   The target segment.
        /// </param>
        /// <param name="t">
        ///   The position along the segment where the point is located,
        ///   in the range of 0 for the start to 1 for the end.
        /// </param>
        /// <param name="point">
        ///   The point at the specified position along the target segment.
        /// </param>
        public static void PointAt(
            ref Segment2 segment, 
            double t,
            out Vector2D point)
        {
            double inverseT = 1 - t;

            // Equal coordinates on an axis are copied exactly, so the interpolation can't add
            // rounding drift. t outside 0 to 1 extrapolates.
            point.X = (MathPrecision.AlmostEqual(segment.P0.X, segment.P1.X))
                ? segment.P0.X
                : inverseT * segment.P0.X + t * segment.P1.X;

            point.Y = (MathPrecision.AlmostEqual(segment.P0.Y, segment.P1.Y))
                ? segment.P0.Y
                : inverseT * segment.P0.Y + t * segment.P1.Y;
        }

        /// <summary>
        ///   Gets the point at which the specified point is along the segment.
        /// </summary>
        /// <param name="segment">
        ///   The segment for which to get the projection.
        /// </param>
        /// <param name="point">
        ///   The target point.
        /// </param>
        /// <param name="projectedPoint">
        ///   The point on the segment at which the specified point is closest to it.
        /// </param>
        public static void ProjectTo(ref Segment2 segment, ref Vector2D point, out Vector2D projectedPoint)
        {
            Vector2D vector;
            ToVector2(ref segment, out vector);
            Vector2D vector2 = Vector2D.Subtract(point, segment.P0);
            double num = vector.LengthSquared();
            // The cutoff is double epsilon. Below it the segment is treated as a point and
            // projects to P0. The fraction is not clamped, so points beyond the ends project onto
            // the extended line. Distance and DistanceSquared clamp their own fraction, so they
            // are measured to the segment.
            double num2 = ((num < 2.220446049250313e-16) ? 0.0 : (Vector2D.Dot(vector, vector2) / num));
            projectedPoint = segment.P0 + (num2 * vector);
        }

        /// <summary>
        ///   Gets a sequence of segments from the sequence of points provided 
        ///   as if the points were polyline vertices.
        /// </summary>
        /// <param name="points">
        ///   The points with which to generate the sequence.
        /// </param>
        /// <returns>
        ///   The sequence of segments that were generated from the 
        ///   points supplied.
        /// </returns>
        public static IEnumerable<Segment2> Sequence(
            IEnumerable<IPoint2> points)
        {
            // Check arguments
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            // Generate the segments
            var p = points.GetEnumerator();
            if (!p.MoveNext())
            {
                yield break;
            }

            var first = p.Current;
            IPoint2 second;
            while (p.MoveNext())
            {
                second = p.Current;

                // Yield the result
                yield return new Segment2(first, second);

                // Go to the next iteration
                first = second;
            }
        }

        /// <summary>
        ///   Converts the specified <see cref="Segment2"/> into a 
        ///   <see cref="Vector2D"/>.
        /// </summary>
        /// <param name="segment">
        ///   The segment to use.
        /// </param>
        /// <returns>
        ///   A vector with the <see cref="Segment2"/>'s end points.
        /// </returns>
        public static Vector2D ToVector2(Segment2 segment)
        {
            return Vector2D.Subtract(segment.P1, segment.P0);
        }

        /// <summary>
        ///   Converts the specified <see cref="Segment2"/> into a 
        ///   <see cref="Vector2D"/>.
        /// </summary>
        /// <param name="segment">
        ///   The segment to use.
        /// </param>
        /// <param name="vector">
        ///   A vector with the <see cref="Segment2"/>'s end points.
        /// </param>
        public static void ToVector2(ref Segment2 segment, out Vector2D vector)
        {
            Vector2D.Subtract(ref segment.P1, ref segment.P0, out vector);
        }

        #endregion // STATIC METHODS

        #region Overriden Methods


        /// <summary>
        ///   Determines whether this <see cref="Segment2"/> object is equal to 
        ///   given <see cref="Object"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isEqual = false;

            // If object passed in is a Segment2, So we are comparing to two 
            // Segment2 Objects
            if (obj is Segment2)
            {
                isEqual = this.Equals((Segment2)obj);
            }

            return isEqual;
        }

        #endregion // Overriden Methods

        #region IEquatable<Segment2> Members

        /// <summary>
        ///   Determines whether this <see cref="Segment2"/> is equal to other
        ///   <see cref="Segment2"/>.
        /// </summary>
        /// <param name="other">
        ///   The <see cref="Segment2"/> to compare this <see cref="Segment2"/> to.
        /// </param>
        /// <returns>
        ///   <see langword="true"/>, if this <see cref="Segment2"/> is equal to
        ///   the supplied <paramref name="other"/>; 
        ///   <see langword="false"/>,  otherwise.
        /// </returns>
        /// <seealso cref="GetHashCode()"/>
        public bool Equals(Segment2 other)
        {
            // Equality is direction-sensitive with a tolerance of 1e-12 per end point, so a
            // reversed segment is not equal. The comparison is also not transitive.
            return this.P0.AlmostEqual(ref other.P0, 1e-12) &&
                   this.P1.AlmostEqual(ref other.P1, 1e-12);
        }

        #endregion // IEquatable<Segment2> Members

        #region General Methods

        /// <summary>
        ///   Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///   A hash code for the current <see cref="Segment2"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash rounds to a fixed number of decimal places so that nearly equal segments
            // usually hash alike. The factor of 17 keeps swapped end points from hashing the same.
            return P0.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^
                   (17 * P1.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces));
        }

        /// <summary>
        ///   Returns a <see cref="System.String"/> that represents the current 
        ///   <see cref="Segment2"/>.
        /// </summary>
        /// <returns>
        ///   A <see cref="System.String"/> that represents the current 
        ///   <see cref="Segment2"/>.
        /// </returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                "({0}, {1})",
                this.P0.ToString(),
                this.P1.ToString());
        }

        #endregion // General Methods


        #region Internal Methods

        /// <summary>
        /// Finds where segment s and the segment p0 to p1 cross by solving their two lines through
        /// slope and intercept. The slope and absy arguments must describe the line through p0 and
        /// p1. Vertical lines are handled through the Slope sentinel of plus or minus
        /// double.MaxValue.
        /// </summary>
        internal static bool IntersectsSegment(
            ref Segment2 s,
            ref Vector2D p0,
            ref Vector2D p1,
            double slope,
            double absy,
            out Vector2D intersection)
        {
            double slope2 = s.Slope;
            // Equal slopes are treated as no intersection, even when the segments overlap on the
            // same line. Two verticals with the same direction compare equal here because both
            // carry the same sentinel.
            if (MathPrecision.AlmostEqual(slope2, slope))
            {
                intersection = new Vector2D();
                return false;
            }

            double absy1 = s.AbsY;
            double testX;
            double testY;

            if (MathPrecision.AlmostEqual(s.P0.X, s.P1.X))
            {
                // Vertical line
                testX = s.P0.X;
                if ((p0.X < testX && p1.X < testX) ||
                    (p0.X > testX && p1.X > testX))
                {
                    intersection = new Vector2D();
                    return false;
                }
                // When s is vertical, y comes from the other line's slope and intercept. If the
                // other line is also vertical but points the opposite way, the sentinels differ
                // and this product overflows.
                testY = slope * testX + absy;
            }
            else
            {
                if (MathPrecision.AlmostEqual(p0.X, p1.X))
                {
                    // Vertical line
                    testX = p0.X;
                    // When p0 to p1 is vertical, testY is taken below from whichever slope is
                    // smaller in magnitude. That is the slope of s, since the vertical sentinel is
                    // huge.
                    if ((s.P0.X < testX && s.P1.X < testX) ||
                        (s.P0.X > testX && s.P1.X > testX))
                    {
                        intersection = new Vector2D();
                        return false;
                    }
                }
                else
                {
                    // This is where the two lines meet: y = slope*x + absy equals y = slope2*x +
                    // absy1. For example, slopes 1 and -1 with intercepts 0 and 2 give x = (0 -
                    // 2)/(-1 - 1) = 1.
                    testX = (absy - absy1) / (slope2 - slope);
                    if ((s.P0.X < testX && s.P1.X < testX) ||
                        (s.P0.X > testX && s.P1.X > testX) ||
                        (p0.X < testX && p1.X < testX) ||
                        (p0.X > testX && p1.X > testX))
                    {
                        intersection = new Vector2D();
                        return false;
                    }
                }

                // y is computed from the shallower line to limit rounding error from a steep
                // slope.
                testY = (System.Math.Abs(slope) < System.Math.Abs(slope2))
                        ? slope * testX + absy
                        : slope2 * testX + absy1;
            }

            // These are strict comparisons, so a crossing exactly at an end point's coordinate is
            // still accepted.
            if ((((s.P0.Y < testY) && (s.P1.Y < testY)) ||
                 ((s.P0.Y > testY) && (s.P1.Y > testY)) ||
                 ((p0.Y < testY) && (p1.Y < testY)) ||
                 ((p0.Y > testY) && (p1.Y > testY))))
            {
                // Not between
                intersection = new Vector2D();
                return false;
            }

            // We have an intersection and it's either on both segments, or neither!
            intersection.X = testX;
            intersection.Y = testY;
            return true;

        }


        /// <summary>
        /// Ray test by stretching both inputs to at least the largest distance from p0 or p1 to
        /// r.P0, then running the segment test. Only the end points r.P1 and p1 move. p0 and r.P0
        /// stay fixed, so hits behind either start point are still rejected.
        /// </summary>
        internal static bool IntersectsRay(
            ref Segment2 r,
            ref Vector2D p0,
            ref Vector2D p1,
            double slope,
            double absy,
            out Vector2D intersection)
        {
            // If the segment is too short, lengthen it.
            double length0;
            Vector2D.Distance(ref p0, ref r.P0, out length0);
            double length1;
            Vector2D.Distance(ref p1, ref r.P0, out length1);
            double length;
            Vector2D.Distance(ref p0, ref p1, out length);

            double maxLength = System.Math.Max(length0, length1);
            // Stretching runs only when the farther of p0 and p1 lies at least as far from r.P0 as
            // p0 is from p1. For example, with r.P0 at (0,0), p0 at (3,0) and p1 at (3,4), the
            // distances are 3 and 5 against a length of 4, so both get stretched by 5.
            if (maxLength >= length)
            {
                if (!MathPrecision.AlmostEqual(r.P0.X, r.P1.X))
                {
                    if (r.P1.X < r.P0.X)
                    {
                        // The sign follows the x direction so the stretch keeps the segment
                        // pointing the same way. A negative maxLength with Slope added to Y moves
                        // P1 along the line.
                        maxLength *= -1;
                    }

                    // This uses r.Slope, the slope of the ray itself. The other segment is
                    // stretched below with the slope argument the caller passed in.
                    r.P1.Y += (maxLength * r.Slope);
                    r.P1.X += maxLength;
                }
                else
                {
                    // A vertical ray is stretched along y in whichever direction it already
                    // points.
                    r.P1.Y += (r.P1.Y > r.P0.Y) ? maxLength : -maxLength;
                }

                maxLength = System.Math.Abs(maxLength);
                if (!MathPrecision.AlmostEqual(p0.X, p1.X))
                {
                    if (p1.X < p0.X)
                    {
                        // maxLength is reset to its positive value above, so this flip depends
                        // only on the direction of this segment.
                        maxLength *= -1;
                    }

                    p1.Y += (maxLength * slope);
                    p1.X += maxLength;
                }
                else
                {
                    p1.Y += (p1.Y > p0.Y) ? maxLength : -maxLength;
                }
            }

            // Check of the segments intersect, given they are both made long enough
            bool doIntersect = IntersectsSegment(
                ref r,
                ref p0,
                ref p1,
                slope,
                absy,
                out intersection);

            return doIntersect;
        }

        #endregion // Internal Methods
    }
}
