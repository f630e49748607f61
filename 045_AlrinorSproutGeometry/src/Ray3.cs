using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>Represents a three-dimensional line based on a point in space and a direction.</summary>
    [Serializable]
    public struct Ray3 : IEquatable<Ray3>
    {
        /// <summary>
        /// The unit vector representing the direction of the ray.
        /// </summary>
        public Vector3D Direction;

        /// <summary>
        /// The origin of the ray.
        /// </summary>
        public Vector3D Position;

        /// <summary>Initializes a new instance of the <see cref="Alrinor.Sprout.Geometry.Ray3" /> struct.</summary>
        /// <param name="position">The position vector of the ray's origin.</param>
        /// <param name="direction">The direction vector of the ray.</param>
        public Ray3(Vector3D position, Vector3D direction)
        {
            // Direction is stored without normalizing. The sphere and plane tests read it as unit
            // length, but the segment and point tests scale their results by its length.
            Position = position;
            Direction = direction;
        }

        /// <summary>Implements the operator ==.</summary>
        /// <param name="left">The left <see cref="Alrinor.Sprout.Geometry.Ray3" />.</param>
        /// <param name="right">The right <see cref="Alrinor.Sprout.Geometry.Ray3" />.</param>
        /// <returns>The result of the operator.</returns>
        public static Boolean operator ==(Ray3 left, Ray3 right)
        {
            return left.Equals(right);
        }

        /// <summary>Implements the operator !=.</summary>
        /// <param name="left">The left <see cref="Alrinor.Sprout.Geometry.Ray3" />.</param>
        /// <param name="right">The right <see cref="Alrinor.Sprout.Geometry.Ray3" />.</param>
        /// <returns>The result of the operator.</returns>
        public static Boolean operator !=(Ray3 left, Ray3 right)
        {
            return !(left == right);
        }

        /// <summary>Determine the closest distance between a three-dimensional point and a ray. [Overload]</summary>
        /// <param name="point">The three-dimensional point being found.</param>
        /// <param name="tolerance">The tolerance below which the ray is considered to have intersected the point.</param>
        /// <param name="distanceOnRay">An output parameter; the distance on the ray which is closest to <paramref name="point" />.</param>
        public Double Distance(IPoint3 point, Double tolerance, out Double distanceOnRay)
        {
            // A point with an undefined Z is treated as lying in the Z = 0 plane. Without this,
            // NaN would reach the cross product and make the distance NaN.
            if (double.IsNaN(point.GetZ()))
            {
                point = new Point3(point.GetX(), point.GetY(), 0, DimensionKind.XYZ);
            }

            distanceOnRay = Double.MaxValue;
            Vector3D normDirection = Direction;
            // Only the copy is normalized, so the cross product's length is the perpendicular
            // distance from the point to the infinite line. For example, a point 3 units off a
            // line along (2,0,0) gives 3, not 6.
            normDirection.Normalize();
            Vector3D direction;
            Point3.VectorFromPoints(ref Position, point, out direction);

            Vector3D perpendicular;
            Vector3D.Cross(ref normDirection, ref direction, out perpendicular);
            Double distance = perpendicular.Length();

            // The position along the ray is worked out only within tolerance. Otherwise
            // distanceOnRay stays at MaxValue to mark a miss.
            if (distance <= tolerance)
            {
                Double rayDot;
                // This uses the raw Direction, not normDirection, so distanceOnRay is in units of
                // Direction's length. It is a true distance only when Direction has unit length.
                Vector3D.Dot(ref Direction, ref direction, out rayDot);
                if (rayDot >= 0)
                {
                    distanceOnRay = rayDot;
                }
                else
                {
                    distanceOnRay = rayDot;
                    return System.Math.Sqrt(Point3.DistanceSquared(ref this.Position, point));
                }
            }

            return distance;
        }

        /// <summary>Determine the closest distance between a line segment and a ray.</summary>
        /// <param name="segment">The line segment.</param>
        /// <param name="tolerance">The tolerance below which the ray is considered to have intersected the line segment.</param>
        /// <param name="distanceOnRay">An output parameter; the distance on the ray which is closest to <paramref name="segment" />.</param>
        public Double Distance(LineSegment segment, Double tolerance, out Double distanceOnRay)
        {
            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }

            // Null is rejected here so that the exception names this method's parameter.
            return LineSegmentDistance(segment.Start, segment.End, tolerance, out distanceOnRay);
        }

        /// <summary>Determines whether the specified object equals this instance of Ray3.</summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns><c>true</c> if <paramref name="obj" /> is a Ray3 equal to this instance; otherwise, <c>false</c>.</returns>
        public override Boolean Equals(Object obj)
        {
            Boolean type = false;
            // This takes boxed Ray3 values only. Any other type, or null, is unequal.
            if (obj != null && obj is Ray3)
            {
                type = Equals((Ray3)obj);
            }

            return type;
        }

        /// <summary>Determines whether this instance of Ray3 equals another instance.</summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns><c>true</c> if position and direction of both rays are almost equal; otherwise, <c>false</c>.</returns>
        public Boolean Equals(Ray3 other)
        {
            // Equality allows a per-component tolerance of 1e-12. Because of this, it is not
            // strictly transitive.
            return this.Position.AlmostEqual(ref other.Position, 1e-12)
                   && this.Direction.AlmostEqual(ref other.Direction, 1e-12);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hashing rounds to a fixed number of decimal places so that nearly equal rays usually
            // share a hash. Two rays within 1e-12 can still round to different sides of a
            // boundary. The multiply by 17 happens before the XOR, so a ray whose position and
            // direction swap values hashes differently.
            return this.Position.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) ^ 17 * this.Direction.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces);
        }

        /// <summary>
        /// Determines whether this ray intersects an <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox" />.</param>
        /// <returns>
        /// A <see cref="Nullable" /> whose value indicates the point of intersection on the ray; or
        /// return value does not have a value if the ray does not collide.
        /// </returns>
        public Double? Intersects(AxisAlignedBox axisAlignedBox)
        {
            return axisAlignedBox.Intersects(this);
        }

        /// <summary>
        /// Determines whether this ray intersects an <see cref="AxisAlignedBox" />.
        /// </summary>
        /// <param name="axisAlignedBox">The <see cref="AxisAlignedBox" />.</param>
        /// <param name="result">
        /// A <see cref="Nullable{Double}" /> whose value indicates the point of intersection on the ray; or
        /// <paramref name="result" /> will not have a value if the ray does not collide.
        /// </param>
        public void Intersects(ref AxisAlignedBox axisAlignedBox, out Double? result)
        {
            axisAlignedBox.Intersects(ref this, out result);
        }

        /// <summary>Determines whether this ray intersects a <see cref="Plane3"/>.</summary>
        /// <param name="plane">The <see cref="Plane3"/>.</param>
        /// <returns>
        /// A <see cref="Nullable{Double}" /> whose value indicates the point of intersection on the ray; or
        /// the return value does not have a value if the ray does not collide.
        /// </returns>
        public Double? Intersects(Plane3 plane)
        {
            Double value = plane.Normal.X * this.Direction.X + plane.Normal.Y * this.Direction.Y + plane.Normal.Z * this.Direction.Z;
            // When the direction is nearly perpendicular to the normal, the ray runs parallel to
            // the plane. It is reported as a miss rather than divided by almost zero.
            if (System.Math.Abs(value) < 1e-12)
            {
                return null;
            }

            Double value2 = plane.Normal.X * this.Position.X + plane.Normal.Y * this.Position.Y + plane.Normal.Z * this.Position.Z;
            // This solves Normal·(P + tD) + D = 0 for t. For example, normal (0,0,1) with D = -5,
            // origin at Z = 0 and direction (0,0,1) gives t = 5.
            Double distanceOnRay = (-plane.D - value2) / value;
            if (distanceOnRay < 0)
            {
                // Hits slightly behind the origin, down to -1e-5, are clamped to 0. This keeps an
                // origin lying on the plane from being lost to rounding.
                if (distanceOnRay < -1e-5)
                {
                    return null;
                }
                
                distanceOnRay = 0;
            }

            return distanceOnRay;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Plane3" />.</summary>
        /// <param name="plane">The plane.</param>
        /// <param name="result">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        public void Intersects(ref Plane3 plane, out Double? result)
        {
            // This wraps the Boolean overload so both forms share the same thresholds.
            result = Intersects(ref plane, out Double temp) ? temp : (Double?)null;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Plane3" />.</summary>
        /// <param name="plane">The plane.</param>
        /// <param name="result">The distance on the ray of the intersection.</param>
        /// <returns><c>true</c> if there was an intersection, <c>false</c> otherwise.</returns>
        public Boolean Intersects(ref Plane3 plane, out Double result)
        {
            Double value = (plane.Normal.X * this.Direction.X) + (plane.Normal.Y * this.Direction.Y) + (plane.Normal.Z * this.Direction.Z);
            if (System.Math.Abs(value) < 1e-12)
            {
                // NaN is returned only alongside false, so callers must test the return value
                // before using the result.
                result = Double.NaN;
                return false;
            }

            Double value2 = (plane.Normal.X * this.Position.X) + (plane.Normal.Y * this.Position.Y) + (plane.Normal.Z * this.Position.Z);
            Double value3 = (-plane.D - value2) / value;
            if (value3 < 0)
            {
                if (value3 < -1e-5)
                {
                    result = Double.NaN;
                    return false;
                }

                value3 = 0;
            }

            result = value3;
            return true;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Plane3" />.</summary>
        /// <param name="plane">The plane.</param>
        /// <param name="result">The point of intersection on the ray.</param>
        /// <returns><c>true</c> if there was an intersection, <c>false</c> otherwise.</returns>
        public Boolean Intersects(ref Plane3 plane, out Vector3D result)
        {
            if (this.Intersects(ref plane, out Double distance))
            {
                // This assumes Direction is in the same units as the parameter found above.
                result = Position + Direction * distance;
                return true;
            }

            // The out value must be assigned even on a miss, and NaN makes accidental use of it
            // obvious.
            result = Vector3D.NaN;
            return false;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Sphere3" />.</summary>
        /// <param name="sphere">The <see cref="Sphere3" />.</param>
        /// <returns>
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </returns>
        public Double? Intersects(Sphere3 sphere)
        {
            // This vector runs from the ray origin to the sphere centre. Despite its name,
            // squaredRadius holds that vector's squared length, and radius holds the squared
            // sphere radius.
            Double valX = sphere.Center.X - Position.X;
            Double valY = sphere.Center.Y - Position.Y;
            Double valZ = sphere.Center.Z - Position.Z;
            Double squaredRadius = valX * valX + valY * valY + valZ * valZ;
            Double radius = sphere.Radius * sphere.Radius;

            // An origin inside or on the sphere counts as a hit at distance 0, not at the exit
            // point.
            if (squaredRadius <= radius)
            {
                return 0;
            }

            // This projects onto Direction, which is assumed to be a unit vector. A negative value
            // means the centre lies behind an outside origin, so the ray cannot hit.
            Double value1 = valX * Direction.X + valY * Direction.Y + valZ * Direction.Z;
            if (value1 < 0)
            {
                return null;
            }

            // This is the squared distance from the centre to the line. For example, centre
            // (0,5,0), radius 3 and direction (0,0,1) give 25 - 0 = 25 > 9, which is a miss.
            Double value2 = squaredRadius - value1 * value1;
            if (value2 > radius)
            {
                return null;
            }

            // Subtracting the half-chord gives the nearer, entry point. For example, centre
            // (0,0,10) with radius 3 gives 10 - 3 = 7.
            Double value3 = (Double)System.Math.Sqrt(radius - value2);
            return value1 - value3;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Sphere3" />.</summary>
        /// <param name="sphere">The <see cref="Sphere3" />.</param>
        /// <param name="result">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        public void Intersects(ref Sphere3 sphere, out Double? result)
        {
            Double valX = sphere.Center.X - Position.X;
            Double valY = sphere.Center.Y - Position.Y;
            Double valZ = sphere.Center.Z - Position.Z;
            Double squaredRadius = valX * valX + valY * valY + valZ * valZ;
            Double radius = sphere.Radius * sphere.Radius;

            if (squaredRadius <= radius)
            {
                result = 0;
                return;
            }

            // This must be reset after the early inside exit so that every miss path below leaves
            // null.
            result = null;

            Double value1 = valX * Direction.X + valY * Direction.Y + valZ * Direction.Z;
            if (value1 < 0)
            {
                return;
            }

            Double value2 = squaredRadius - value1 * value1;
            if (value2 > radius)
            {
                return;
            }

            Double value3 = (Double)System.Math.Sqrt(radius - value2);
            result = value1 - value3;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Triangle" />.</summary>
        /// <param name="triangle">The <see cref="Triangle" />.</param>
        /// <param name="distanceOnRay">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        /// <remarks>Based on http://www.acm.org/jgt/papers/MollerTrumbore97/code.html </remarks>
        public void Intersects(Triangle triangle, out Double? distanceOnRay)
        {
            this.Intersects(triangle, false, out distanceOnRay);
        }

        /// <summary>Determines whether this ray intersects a <see cref="Triangle" />.</summary>
        /// <param name="triangle">The <see cref="Triangle" />.</param>
        /// <param name="bidirectional">
        /// <c>true</c> to allow testing in both directions along the ray, or
        /// <c>false</c> to only allow testing in the direction from <see cref="Position" /> to <see cref="Direction" /> (the default for <see cref="Ray3" />).
        /// </param>
        /// <param name="distanceOnRay">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        /// <remarks>Based on http://www.acm.org/jgt/papers/MollerTrumbore97/code.html </remarks>
        public void Intersects(Triangle triangle, bool bidirectional, out Double? distanceOnRay)
        {
            if (triangle == null)
            {
                throw new ArgumentNullException("triangle");
            }

            // This is set first so that every early return reports a miss.
            distanceOnRay = null;

            Vector3D edge1;
            Vector3D edge2;

            Point3.VectorFromPoints(triangle.A, triangle.B, out edge1);
            Point3.VectorFromPoints(triangle.A, triangle.C, out edge2);

            // check for NaNs that might be there on untransformed 2D input
            if(double.IsNaN(edge1.Z)) 
            {
                edge1.Z = 0.0;
            }

            if(double.IsNaN(edge2.Z))
            {
                edge2.Z = 0.0;
            }

            Vector3D pvec;
            Vector3D.Cross(ref this.Direction, ref edge2, out pvec);

            Double det;
            Vector3D.Dot(ref pvec, ref edge1, out det);
            // A determinant near zero means the ray is parallel to the triangle's plane.
            if (det > -1e-12 && det < 1e-12)
            {
                return;
            }

            // The literal is a float but is widened to double, so the value is exactly 1.
            det = 1.0f / det;

            Vector3D tvec;
            Point3.VectorFromPoints(triangle.A, ref this.Position, out tvec);

            // The offset's Z is undefined when the vertex's Z is NaN. It is replaced with the
            // ray's own Z, which treats the vertex as having Z = 0.
            if(double.IsNaN(tvec.Z))
            {
                tvec.Z = Position.Z;
            }

            Double u;
            Vector3D.Dot(ref tvec, ref pvec, out u);
            u *= det;
            // u and v are barycentric coordinates. A hit needs u ≥ 0, v ≥ 0 and u + v ≤ 1, and
            // points on an edge count as inside.
            if (u < 0 || u > 1)
            {
                return;
            }

            Vector3D qvec;
            Vector3D.Cross(ref tvec, ref edge1, out qvec);

            Double v;
            Vector3D.Dot(ref this.Direction, ref qvec, out v);
            v *= det;
            if (v < 0 || (u + v > 1))
            {
                return;
            }

            Double t;
            Vector3D.Dot(ref edge2, ref qvec, out t);
            t *= det;

            // Unlike the plane tests, there is no tolerance here, so a hit just behind the origin
            // is dropped unless bidirectional is set.
            if (t < 0 && !bidirectional)
            {
                return;
            }

            distanceOnRay = t;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Triangle" />.</summary>
        /// <param name="vertexA">The first vertex of the triangle.</param>
        /// <param name="vertexB">The second vertex of the triangle.</param>
        /// <param name="vertexC">The third vertex of the triangle.</param>
        /// <param name="distanceOnRay">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        /// <remarks>Based on http://www.acm.org/jgt/papers/MollerTrumbore97/code.html </remarks>
        public void Intersects(ref Vector3D vertexA, ref Vector3D vertexB, ref Vector3D vertexC, out Double? distanceOnRay)
        {
            this.Intersects(ref vertexA, ref vertexB, ref vertexC, false, out distanceOnRay);
        }

        /// <summary>Determines whether this ray intersects a <see cref="Triangle" />.</summary>
        /// <param name="vertexA">The first vertex of the triangle.</param>
        /// <param name="vertexB">The second vertex of the triangle.</param>
        /// <param name="vertexC">The third vertex of the triangle.</param>
        /// <param name="bidirectional">
        /// <c>true</c> to allow testing in both directions along the ray, or
        /// <c>false</c> to only allow testing in the direction from <see cref="Position" /> to <see cref="Direction" /> (the default for <see cref="Ray3" />).
        /// </param>
        /// <param name="distanceOnRay">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        /// <remarks>Based on http://www.acm.org/jgt/papers/MollerTrumbore97/code.html </remarks>
        public void Intersects(ref Vector3D vertexA, ref Vector3D vertexB, ref Vector3D vertexC, bool bidirectional, out Double? distanceOnRay)
        {
            distanceOnRay = null;

            // This mirrors the Triangle overload but takes raw vertices, so it has no null check
            // to make.
            Vector3D edge1 = vertexB - vertexA;
            Vector3D edge2 = vertexC - vertexA;

            // check for NaNs that might be there on untransformed 2D input
            if(double.IsNaN(edge1.Z))
            {
                edge1.Z = 0.0;
            }

            if(double.IsNaN(edge2.Z))
            {
                edge2.Z = 0.0;
            }

            Vector3D pvec;
            Vector3D.Cross(ref this.Direction, ref edge2, out pvec);

            Double det;
            Vector3D.Dot(ref pvec, ref edge1, out det);
            if (det > -1e-12 && det < 1e-12)
            {
                return;
            }

            det = 1.0f / det;

            Vector3D tvec = this.Position - vertexA;
            if(double.IsNaN(tvec.Z))
            {
                tvec.Z = Position.Z;
            }
            
            Double u;
            Vector3D.Dot(ref tvec, ref pvec, out u);
            u *= det;
            if (u < 0 || u > 1)
            {
                return;
            }

            Vector3D qvec;
            Vector3D.Cross(ref tvec, ref edge1, out qvec);
            
            Double v;
            Vector3D.Dot(ref this.Direction, ref qvec, out v);
            v *= det;
            if (v < 0 || (u + v > 1))
            {
                return;
            }

            Double t;
            Vector3D.Dot(ref edge2, ref qvec, out t);
            t *= det;

            if (t < 0 && !bidirectional)
            {
                return;
            }

            distanceOnRay = t;
        }

        /// <summary>Determines whether this ray intersects a <see cref="Circle" />.</summary>
        /// <param name="circle">The <see cref="Circle" />.</param>
        /// <param name="distanceOnRay">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        public void Intersects(Circle circle, out Double? distanceOnRay)
        {
            if (circle == null)
            {
                throw new ArgumentNullException("circle");
            }

            Vector3D normal = circle.Normal;
            // The plane test leaves null when the ray is parallel to the plane or the plane lies
            // behind the origin.
            this.IntersectsPlane(ref normal, circle.Center, out distanceOnRay);
            if (!distanceOnRay.HasValue)
            {
                return;
            }

            Vector3D intersectionPoint = Position + distanceOnRay.Value * Direction;
            // The hit counts only if it lies within Radius of the centre, and the rim counts as
            // inside.
            Double distSq = Point3.DistanceSquared(ref intersectionPoint, circle.Center);

            // point is outside circle
            if (distSq > circle.Radius * circle.Radius)
            {
                distanceOnRay = null;
            }
        }

        /// <summary>Determines whether this ray intersects an <see cref="Ellipse" />.</summary>
        /// <param name="ellipse">The <see cref="Ellipse" />.</param>
        /// <param name="distanceOnRay">
        /// A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.
        /// </param>
        public void Intersects(Ellipse ellipse, out Double? distanceOnRay)
        {
            if (ellipse == null)
            {
                throw new ArgumentNullException("ellipse");
            }

            Vector3D normal = ellipse.Normal;
            this.IntersectsPlane(ref normal, ellipse.Center, out distanceOnRay);
            if (!distanceOnRay.HasValue)
            {
                return;
            }

            // c is the focal distance √(a² − b²) scaled into units of MajorAxis. For example,
            // radii 5 and 3 with a MajorAxis of length 1 give 4.
            Double c = (Double)System.Math.Sqrt(ellipse.MajorRadius * ellipse.MajorRadius - ellipse.MinorRadius * ellipse.MinorRadius) / ellipse.MajorAxis.Length();

            Vector3D endpointOffset = Vector3D.Multiply(ellipse.MajorAxis, c);
            IPoint3 f1 = Point3.AddVector(ellipse.Center, ref endpointOffset);
            // The offset is reversed so the second focus sits on the opposite side of the centre.
            Vector3D.Multiply(ref endpointOffset, -1, out endpointOffset);
            IPoint3 f2 = Point3.AddVector(ellipse.Center, ref endpointOffset);

            Vector3D intersectionPoint = Position + distanceOnRay.Value * Direction;
            double f1Dist = (Double)System.Math.Sqrt(Point3.DistanceSquared(ref intersectionPoint, f1));
            double f2Dist = (Double)System.Math.Sqrt(Point3.DistanceSquared(ref intersectionPoint, f2));

            // point is outside ellipse
            if (f1Dist + f2Dist > 2.0 * ellipse.MajorRadius)
            {
                distanceOnRay = null;
            }
        }

        /// <summary>Determines whether this ray intersects a plane.</summary>
        /// <param name="planeNormal">The normal vector of the plane.</param>
        /// <param name="planePoint">A point lying on the plane.</param>
        /// <param name="distanceOnRay">A <see cref="Nullable{Double}" /> whose value indicates the distance on the ray of the intersection; or
        /// the return value does not have a value if the ray does not collide.</param>
        public void IntersectsPlane(ref Vector3D planeNormal, IPoint3 planePoint, out Double? distanceOnRay)
        {
            distanceOnRay = null;
            Double distToDenominator;
            Vector3D.Dot(ref Direction, ref planeNormal, out distToDenominator);

            // With a near-zero denominator, the ray is parallel to the plane and reports no hit.
            if (System.Math.Abs(distToDenominator) < 1e-12)
            {
                return;
            }

            Vector3D ptVec;
            Point3.VectorFromPoints(ref Position, planePoint, out ptVec);

            // the z-components may be NaN because the point that the ray was generated from might have been untransformed
            if (double.IsNaN(ptVec.Z))
            {
                ptVec.Z = -Position.Z;
            }

            Double distToNum;
            Vector3D.Dot(ref planeNormal, ref ptVec, out distToNum);

            // This is (n·(Q − P)) / (n·D). Its units follow Direction's length.
            Double ray = distToNum / distToDenominator;
            // A plane that crosses the line behind the origin is a miss.
            if (ray < 0)
            {
                return;
            }

            distanceOnRay = ray;
            return;
        }

        /// <summary>
        /// LineSegmentDistance computes the determines the distance between a <see cref="LineSegment"/> and a Ray3 (as per the direction).
        /// </summary>
        /// <param name="lineSegmentStart">The start point of the <see cref="LineSegment"/>.</param>
        /// <param name="lineSegmentEnd">The end point of the <see cref="LineSegment"/>.</param>
        /// <param name="tolerance">The size of the maximum offset distance between the ray and the given point for the distance to be returned.</param>
        /// <param name="distanceOnRay">The component "parameter space" value (which is overridden if tolerance is not satisfied).</param>
        /// <returns>System.Double indicating the distance between the Ray3 and the given LineSegment.</returns>
        public Double LineSegmentDistance(IPoint3 lineSegmentStart, IPoint3 lineSegmentEnd, Double tolerance, out Double distanceOnRay)
        {
            if (lineSegmentStart == null)
            {
                throw new ArgumentNullException("lineSegmentStart");
            }

            if (lineSegmentEnd == null)
            {
                throw new ArgumentNullException("lineSegmentEnd");
            }

            distanceOnRay = Double.MaxValue;

            // Undefined components are mapped to 0 so that 2D segments behave as if they lie at Z
            // = 0.
            Vector3D lineSegmentDirection = Point3.VectorFromPoints(lineSegmentStart, lineSegmentEnd).ValueNaNAware(0);
            Vector3D w0 = Point3.VectorFromPoints(lineSegmentStart, ref Position).ValueNaNAware(0);

            double a;
            Vector3D.Dot(ref Direction, ref Direction, out a);  // a = u.u, b = u.v, c = v.v, d = u.w, e = v.w
            double b;
            Vector3D.Dot(ref Direction, ref lineSegmentDirection, out b);
            double c;
            Vector3D.Dot(ref lineSegmentDirection, ref lineSegmentDirection, out c);
            double d;
            Vector3D.Dot(ref Direction, ref w0, out d);
            double e;
            Vector3D.Dot(ref lineSegmentDirection, ref w0, out e);

            // For direction vectors u and v, a·c − b² is |u × v|², which is at least 0. A value
            // near 0 means they are parallel and the closest-point pair is not unique.
            double denominator = a * c - b * b;
            double lambda0;
            double lambda1;
            double segmentParameterDenominator;
            double rayParameterDenominator;
            
            // check for segment and ray being parallel
            if(denominator < 1e-12) 
            {
                // lambda0 = 0 so we get the distance from a point on the segment to the *ray*...
                lambda0 = 0;
                lambda1 = e;
                // both parameters are then divided by c, the segment's squared length
                denominator = c;
            }
            else
            {
                lambda0 = (b * e) - (c * d);
                lambda1 = (a * e) - (b * d);
            }

            rayParameterDenominator = denominator;

            // This clamps the ray parameter at the origin. The segment parameter then becomes the
            // projection of the origin onto the segment, divided by c.
            if (lambda0 < 0.0)
            {
                lambda0 = 0;
                lambda1 = e;
                segmentParameterDenominator = c;
            }
            else
            {
                segmentParameterDenominator = denominator;
            }

            // This clamps the segment parameter to its start (0) or end
            // (segmentParameterDenominator), then re-solves for the ray parameter against that
            // endpoint.
            if (lambda1 < 0.0)
            {
                lambda1 = 0;
                if (-d < 0.0)
                {
                    lambda0 = 0.0;
                }
                else
                {
                    lambda0 = -d;
                    rayParameterDenominator = a;
                }
            }
            else if (lambda1 > segmentParameterDenominator)
            {
                lambda1 = segmentParameterDenominator;
                if ((-d + b) < 0.0)
                {
                    lambda0 = 0;
                }
                else
                {
                    lambda0 = (-d + b);
                    rayParameterDenominator = a;
                }
            }

            // Each parameter is kept as a numerator and denominator pair until here. Dividing only
            // now lets the clamps change the denominator. A zero-length segment or zero direction
            // gives 0/0 = NaN.
            double rayParamOnSegment = lambda0 / rayParameterDenominator;

            if(double.IsNaN(rayParamOnSegment))
            {
                return double.NaN;
            }

            double segParam = lambda1 / segmentParameterDenominator;
            if(double.IsNaN(segParam))
            {
                return double.NaN;
            }

            Vector3D ptOnRay;
            Vector3D.Multiply(ref this.Direction, rayParamOnSegment, out ptOnRay);
            Vector3D.Add(ref this.Position, ref ptOnRay, out ptOnRay);

            Vector3D.Multiply(ref lineSegmentDirection, segParam, out lineSegmentDirection);
            IPoint3 ptOnLine = Point3.AddVector(lineSegmentStart, ref lineSegmentDirection);

            double deltaLenSquared = Point3.VectorFromPoints(ref ptOnRay, ptOnLine).ValueNaNAware(0).LengthSquared();

            // distanceOnRay is a special case - only assigned when tolerance is matched.
            if (deltaLenSquared < tolerance * tolerance)
            {
                distanceOnRay = rayParamOnSegment;
            }

            return System.Math.Sqrt(deltaLenSquared);
        }

        /// <summary>Returns a <see cref="String" /> that represents the current <see cref="Ray3" />.</summary>
        /// <returns>A <see cref="String" /> that represents the current <see cref="Ray3" />.</returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // The current culture shapes the number formatting, so this text is meant for display,
            // not parsing.
            return string.Format(CultureInfo.CurrentCulture, "Pos:{0} Dir:{1}", Position.ToString(), Direction.ToString());
        }
    }
}
