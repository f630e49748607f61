/*
 * Immutable value for a solid between two points, whose radius varies linearly from one end to the
 * other. The constructor fixes the unit axis, the height, the start point's projection onto the
 * axis and a bounding box built from the two end circles. Point containment uses these stored
 * values, and box containment first tests the bounding box, then each box corner. Equality
 * compares ends and radii within 1e-12, and the hash rounds each to a fixed number of decimal
 * places.
 */
namespace Alrinor.Sprout.Geometry
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using Contracts;
    using Math;
    using Shapes;

    /// <summary>
    ///   Cone is an immutable structure.
    ///   See http://www.codeproject.com/Articles/506344/3D-Math-primer-for-Games-and-Graphics-Development
    ///   for details how that works (search for "unrecognized cone volume"). This article provides an algorithm to
    ///   determine if a point lies inside a volume defined by two parallel line segments of potentially differenct diameters.
    /// </summary>
    [Serializable]
    public struct Cone : IEquatable<Cone>
    {
        /// <summary>
        /// Unit-length direction from start to end; Contains(Vector3D) relies on it being
        /// normalized.
        /// </summary>
        [DataMember(Name = "a")]
        private readonly Vector3D axis;

        [DataMember(Name = "bb")]
        private readonly AxisAlignedBox boundingBox;

        [DataMember(Name = "e")]
        private readonly Vector3D end;

        [DataMember(Name = "er")]
        private readonly double endRadius;

        [DataMember(Name = "h")]
        private readonly double height;

        /// <summary>
        /// Dot product of the unit axis with start, so a point's position along the axis is its own
        /// dot product minus this value.
        /// </summary>
        [DataMember(Name = "ps")]
        private readonly double projectedStart;

        [DataMember(Name = "s")]
        private readonly Vector3D start;

        [DataMember(Name = "sr")]
        private readonly double startRadius;

        public Cone(Vector3D start, Vector3D end, double startRadius, double endRadius)
        {
            this.start = start;
            this.end = end;

            // Normalizing by the length gives a unit axis, and the length is kept as the height.
            var direction = end - start;
            height = direction.Length();
            direction = direction / height;
            axis = direction;

            projectedStart = Vector3D.Dot(direction, start);

            this.startRadius = startRadius;
            this.endRadius = endRadius;

            var startCircle = new Circle(direction, new Point3(start), startRadius, DimensionKind.XYZ);
            var endCircle = new Circle(direction, new Point3(end), endRadius, DimensionKind.XYZ);

            // Starts from the undefined box so that the two end circles alone define the extent.
            boundingBox = AxisAlignedBox.UndefinedBox;
            startCircle.ExtendBoundingBox(ref boundingBox);
            endCircle.ExtendBoundingBox(ref boundingBox);
        }

        public Vector3D Axis
        {
            get { return axis; }
        }

        public AxisAlignedBox BoundingBox
        {
            get { return boundingBox; }
        }

        public Vector3D End
        {
            get { return end; }
        }

        public double EndRadius
        {
            get { return endRadius; }
        }

        public double Height
        {
            get { return height; }
        }

        public Vector3D Start
        {
            get { return start; }
        }

        public double StartRadius
        {
            get { return startRadius; }
        }

        public static bool operator ==(Cone left, Cone right)
        {
            return AreEqual(left, right);
        }

        public static bool operator !=(Cone left, Cone right)
        {
            return !AreEqual(left, right);
        }

        public static bool AreEqual(Cone left, Cone right)
        {
            return left.Equals(right);
        }

        public ContainmentKind Contains(AxisAlignedBox bb)
        {
            // Cheap rejection: if the bounding boxes do not meet, no corner test is needed.
            var bbContainment = boundingBox.Contains(bb);
            if (bbContainment == ContainmentKind.Disjoint)
            {
                // fully disjoint
                return ContainmentKind.Disjoint;
            }

            // Runs the point test on every corner of the box; ToList keeps the results for the All
            // and Any checks below.
            var bbInside = bb.GetCorners().Select(Contains).ToList();
            if (bbInside.All(b => b))
            {
                // fully inside
                return ContainmentKind.Contains;
            }

            if (bbInside.Any(b => b))
            {
                // intersects somewhere
                return ContainmentKind.Intersects;
            }

            // No corner lies inside, but the boxes overlap, so the result is conservatively
            // Intersects; any other box result falls through to Disjoint.
            if (bbContainment == ContainmentKind.Intersects)
            {
                // maybe not directly inside the solid, but its box, not completely disjoint, intersects
                return ContainmentKind.Intersects;
            }

            return ContainmentKind.Disjoint;
        }

        public bool Contains(Vector3D point)
        {
            // Distance along the axis measured from start; points before start or beyond end are
            // rejected.
            var projectedPoint = Vector3D.Dot(axis, point) - projectedStart;
            if (projectedPoint < 0 || projectedPoint > height)
            {
                return false;
            }

            // Linear interpolation of the radius, e.g. radii 2 and 4 over height 10 give 2 + 5/10
            // * 2 = 3 at projected distance 5.
            var pointRadius = startRadius + projectedPoint / height * (endRadius - startRadius);
            // Squared distance from the point to its foot on the axis, so no square root is taken.
            var distanceFromAxis = (start + (projectedPoint * axis) - point).LengthSquared();

            // Strict comparison: points exactly on the surface count as outside. In the example
            // above, point (3.5, 0, 5) on axis 0,0,1 gives 12.25, which is not below 9.
            return distanceFromAxis < pointRadius * pointRadius;
        }

        public bool Equals(Cone other)
        {
            // The axis, height and bounding box are not compared, because the constructor derives
            // them from these four values.
            return Vector3D.AlmostEqual(start, other.start, 1e-12) &&
                   Vector3D.AlmostEqual(end, other.end, 1e-12) &&
                   MathPrecision.AlmostEqual(startRadius, other.startRadius, 1e-12) &&
                   MathPrecision.AlmostEqual(endRadius, other.endRadius, 1e-12);
        }

        public override bool Equals(object obj)
        {
            var result = false;
            // The pattern match rejects null and other types, so result stays false for them.
            if (obj != null && obj is Cone cone)
            {
                result = Equals(cone);
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Combines the four hashes with multiply-by-397 and XOR, so the order of the fields
            // changes the result.
            return ((((start.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces) * 397) ^
                      end.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces)) * 397 ^
                     startRadius.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces)) * 397) ^
                   endRadius.GetHashCodeInDecimalPlaces(GeometryPrecision.HashCodeDecimalPlaces);
        }
    }
}
