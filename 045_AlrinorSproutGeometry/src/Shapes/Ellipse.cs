/*
 * A flat elliptical face is defined by a unit normal, a center point and two axis vectors, where
 * the minor axis is derived from the normal and the major axis. Area and perimeter come from
 * closed formulas, except for the XY projection of a tilted ellipse, which falls back to the
 * evaluated outline. Outline points are built lazily under SyncRoot by an evaluator from
 * ShapeEvaluatorProvider and cached in a non-serialized list. That list feeds the boundary, the
 * vertex list and a triangle fan around the center. Each Transform overload clears the cache when
 * it handles the shape, so the next query re-evaluates from the transformed axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Evaluators;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    public class Ellipse : PlaneFace, IContainsVertices, IIntersectable
    {
        /// <summary>
        /// The field is readonly, but transforms still move the center by calling Transform on the
        /// point object itself.
        /// </summary>
        [DataMember(Name = "c")]
        private readonly IPoint3 center;

        [DataMember(Name = "ci")]
        private readonly ConstructionInfo constructionInfo;

        // Construction info needs to be serialized, so that when new properties will be added,
        // we still know, which properties were fixed during construction.
        private enum ConstructionInfo : byte
        {
            /// <summary>
            /// The main constructor sets this value, and the other constructor chains into it, so
            /// every constructed instance records it.
            /// </summary>
            CenterMajorAxisMinorRadius = 0,
        }

        [DataMember(Name = "r0")]
        private Vector3D majorAxis;

        [DataMember(Name = "r1")]
        private Vector3D minorAxis;

        [DataMember(Name = "n")]
        private Vector3D normal;

        /// <summary>
        /// Null means the outline is not yet evaluated or was cleared by a transform; because it is
        /// not serialized, it is rebuilt on first use after deserialization.
        /// </summary>
        [NonSerialized]
        private List<IPoint3> points;

        /// <summary>
        /// The minor axis is normal × majorAxis, so it lies in the plane at right angles to the
        /// major axis; for example, normal (0,0,1) and major (3,0,0) give (0,3,0) before Lengthen
        /// applies minorRadius.
        /// </summary>
        public Ellipse(
            Vector3D normal,
            IPoint3 center,
            Vector3D majorAxis,
            double minorRadius,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
            if (normal.Equals(Vector3D.Zero))
            {
                throw new ArgumentException("Ellipse cannot be defined by its normal vector that is zero.", nameof(normal));
            }

            if (center == null)
            {
                throw new ArgumentNullException(nameof(center));
            }

            if (minorRadius < 0.0)
            {
                throw new ArgumentException($"{nameof(minorRadius)} cannot be negative.", nameof(minorRadius));
            }

            // The normal is normalized before the cross product so that only majorAxis and
            // minorRadius influence the minor axis.
            Vector3D.Normalize(ref normal, out this.normal);

            this.center = center;
            this.majorAxis = majorAxis;

            constructionInfo = ConstructionInfo.CenterMajorAxisMinorRadius;

            // With a zero major axis the minor axis is never assigned, and EvaluateLazy then
            // produces no outline points.
            if (!majorAxis.Equals(Vector3D.Zero))
            {
                Vector3D.Cross(ref this.normal, ref majorAxis, out minorAxis);
                Vector3D.Lengthen(ref minorAxis, minorRadius, out minorAxis);
            }
        }

        /// <summary>
        /// An ellipse whose major axis has the direction of <paramref name="majorAxisDirection"/> and the length <paramref name="majorRadius"/>.
        /// </summary>
        public Ellipse(Vector3D normal, IPoint3 center, Vector3D majorAxisDirection, double majorRadius, double minorRadius, DimensionKind dimension = DimensionKind.XYZ)
            : this(normal, center, Vector3D.Normalize(majorAxisDirection) * majorRadius, minorRadius, dimension)
        {
        }

        /// <summary>
        /// Center point.
        /// </summary>
        public IPoint3 Center => center;

        /// <summary>
        /// Major axis vector.
        /// </summary>
        public Vector3D MajorAxis => majorAxis;

        /// <summary>
        /// Length of the major axis vector.
        /// </summary>
        public double MajorRadius => majorAxis.Length();

        /// <summary>
        /// Minor axis vector.
        /// </summary>
        public Vector3D MinorAxis => minorAxis;

        /// <summary>
        /// Length of the minor axis vector.
        /// </summary>
        public double MinorRadius => minorAxis.Length();

        /// <summary>
        /// Normal vector.
        /// </summary>
        public override Vector3D Normal => normal;

        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            if (center != null)
            {
                var c = Point3.ToVector3(center);
                var a = MajorAxis;
                var b = MinorAxis;
                // Half extent along each coordinate axis of the ellipse c + a*cos(t) + b*sin(t).
                var e = new Vector3D(
                    System.Math.Sqrt(a.X * a.X + b.X * b.X),
                    System.Math.Sqrt(a.Y * a.Y + b.Y * b.Y),
                    System.Math.Sqrt(a.Z * a.Z + b.Z * b.Z));
                // For a=(3,0,0), b=(0,1,0) and c at the origin, e is (3,1,0), so the box grows to
                // cover (-3,-1,0) through (3,1,0).
                existingBoundingBox.Merge(c + e, c - e);
            }
        }

        public override double GetArea()
        {
            // XYH takes the closed-form branch, giving π·a·b.
            return GetArea(DimensionKind.XYH);
        }

        public override double GetArea(DimensionKind dimensionKind)
        {
            switch (dimensionKind)
            {
                case DimensionKind.XY:
                {
                    var n = normal;
                    var unitZ = Vector3D.UnitZ;
                    // A normal parallel to Z within 1e-12 means the ellipse lies in a horizontal
                    // plane, so the projection keeps its true area; for example, radii 3 and 1
                    // give 3π ≈ 9.42.
                    if (Vector3D.AreParallel(ref n, ref unitZ, 1e-12))
                    {
                        return System.Math.PI * MajorRadius * MinorRadius;
                    }

                    // A tilted ellipse is measured by summing the XY areas of the fan triangles,
                    // so the result depends on how many points the evaluator produced.
                    return GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
                }

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                {
                    return System.Math.PI * MajorRadius * MinorRadius;
                }

                // Dimension kinds not handled here yield NaN instead of throwing.
                default: return Double.NaN;
            }
        }

        public override IEnumerable<IBoundary> GetBoundaries()
        {
            EvaluateLazy();

            // At least two points are needed to form a boundary; otherwise the sequence is empty.
            if (points != null && 1 < points.Count)
            {
                yield return new Boundary(points, BoundaryKind.Outer, DimensionKind.XYZ);
            }
        }

        public override double GetPerimeter()
        {
            return GetPerimeter(DimensionKind.XYH);
        }

        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            // Formula from: https://en.wikipedia.org/wiki/Ellipse#Circumference
            // The approximation is quite accurate even if one stops at the 4th term. In this case the error is smaller than 1% for all eccentricities.
            var h = (MajorRadius - MinorRadius) / (MajorRadius + MinorRadius);
            // For radii 3 and 1, h = 0.5, h2 = 0.25 and h4 = 0.0625, so the series is about
            // 1.06354 and the perimeter about 4π·1.06354 ≈ 13.365; equal radii give h = 0 and 2πr.
            var h2 = h * h;
            var h4 = h2 * h2;
            var perimeter = System.Math.PI * (MajorRadius + MinorRadius) * (1.0 + h2 / 4.0 + h4 / 64.0 + h2 * h4 / 256.0 + h4 * h4 / 16384.0);

            switch (dimensionKind)
            {
                case DimensionKind.XY:
                {
                    var n = normal;
                    var unitZ = Vector3D.UnitZ;
                    if (Vector3D.AreParallel(ref n, ref unitZ, 1e-12))
                    {
                        return perimeter;
                    }

                    // A tilted ellipse uses the projected length of the evaluated outline, which
                    // requires every boundary to implement ICurve.
                    return GetBoundaries().Sum(boundary => ((ICurve)boundary).GetLength(dimensionKind));
                }

                case DimensionKind.XYH:
                case DimensionKind.XYZ:
                {
                    return perimeter;
                }

                default: return Double.NaN;
            }
        }

        public override IEnumerable<Triangle> GetTriangles()
        {
            EvaluateLazy();

            if (points != null && 1 < points.Count)
            {
                // With n outline points, the fan yields n − 1 triangles, all sharing the center.
                return Sequence(center, points);
            }

            return new List<Triangle>();
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            // Only the center counts as a construction vertex, because the axes are vectors rather
            // than points.
            yield return center;
        }

        public IEnumerable<IPoint3> GetVertices()
        {
            EvaluateLazy();

            // This returns null when either axis is zero, since EvaluateLazy then leaves the cache
            // unset.
            return points;
        }

        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            if (point == null)
            {
                return this;
            }

            if (equalityComparer == null)
            {
                throw new ArgumentNullException(nameof(equalityComparer));
            }

            // Removing the center leaves nothing to define the ellipse, so it is dropped as a
            // whole; any other point leaves it unchanged.
            if (equalityComparer.Equals(point, center))
            {
                return null;
            }

            return this;
        }

        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // A null context always transforms, while a false result from context.Add leaves the
            // shape untouched.
            if (context == null || context.Add(this))
            {
                points = null;

                if (center != null)
                {
                    center.Transform(ref transform, context);

                    // TransformNormal is used for the axes because they are direction-and-length
                    // vectors tied to the center and not positions; only the normal is
                    // renormalized afterwards, so both axes keep their transformed lengths.
                    Vector3D.TransformNormal(ref majorAxis, ref transform, out majorAxis);
                    Vector3D.TransformNormal(ref minorAxis, ref transform, out minorAxis);
                    Vector3D.TransformNormal(ref normal, ref transform, out normal);
                    normal.Normalize();
                }
            }
        }

        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                points = null;

                if (center != null)
                {
                    // Evaluation stops at the first step that reports failure and returns false.
                    if (!center.Transform(shapeTransform, context) ||
                        !shapeTransform.TransformNormal(this, ref majorAxis) ||
                        !shapeTransform.TransformNormal(this, ref minorAxis) ||
                        !shapeTransform.TransformNormal(this, ref normal))
                    {
                        return false;
                    }

                    normal.Normalize();
                }
            }

            return true;
        }

        double? IIntersectable.Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
        {
            double? distance;

            ray.Intersects(this, out distance);
            // On a hit the ray passes through the face itself, so the reported distance to the ray
            // is 0; on a miss it is NaN.
            distanceToRay = distance != null ? 0.0 : Double.NaN;

            return distance;
        }

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitEllipse(this);
        }

        /// <summary>
        /// For points p0..p3 the result is (p0,c,p1), (p1,c,p2), (p2,c,p3); because this is an
        /// iterator, the null check runs only when enumeration starts.
        /// </summary>
        private static IEnumerable<Triangle> Sequence(IPoint3 center, IEnumerable<IPoint3> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            var enumerator = points.GetEnumerator();
            if (enumerator.MoveNext())
            {
                var point0 = enumerator.Current;
                while (enumerator.MoveNext())
                {
                    var point1 = enumerator.Current;

                    yield return new Triangle(point0, center, point1, DimensionKind.XYZ);

                    point0 = point1;
                }
            }
        }

        private void EvaluateLazy()
        {
            // The lock makes concurrent first queries build the list once, instead of racing to
            // fill it.
            lock (SyncRoot)
            {
                if (points == null && !majorAxis.Equals(Vector3D.Zero) && !minorAxis.Equals(Vector3D.Zero))
                {
                    var shapeEvaluator = ShapeEvaluatorProvider.GetEvaluator(this);

                    // The list is pre-sized to the evaluator's PointCount before Evaluate fills
                    // it.
                    points = new List<IPoint3>(shapeEvaluator.PointCount);
                    shapeEvaluator.Evaluate(points);
                }
            }
        }
    }
}
