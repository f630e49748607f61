using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// Constructs a (typically planar) quad face, which contitutes two triangles [a, b, c] and [a, c, d] for visibility purposes.
    /// </summary>
    [Serializable]
    public class Quad : Face, IEquatable<Quad>, IIntersectable, IContainsLineSegments, IContainsVertices
    {
        
        /// <summary>
        /// Bit mask with bits 0-5 set (63 = 0b111111): bits 0-3 are the four edges and bits 4-5 the
        /// two triangles, so everything starts visible. Bits 6 and 7 are never read here.
        /// </summary>
        internal const byte DefaultVisibility = 63;

        #region Data Members

        [DataMember(Name = "a")] private IPoint3 a;

        [DataMember(Name = "b")] private IPoint3 b;

        [DataMember(Name = "c")] private IPoint3 c;

        /// <summary>
        /// The fourth point. Can be null, which marks this quad as degenerated.
        /// </summary>
		[DataMember(Name = "d")] private IPoint3 d;

        /// <summary>
        /// Layout follows IsEdgeVisible (bit 1 &lt;&lt; edge) and IsFaceVisible (bit 16 &lt;&lt;
        /// face); changing either shift invalidates serialized values.
        /// </summary>
        [DataMember(Name = "v")] private byte visibility = DefaultVisibility;

        #endregion

        /// <summary>
        /// Creates an empty instance.
        /// </summary>
        /// <param name="dimension"></param>
        public Quad(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            // The empty quad gets a real fourth point, so it counts as four-cornered rather than
            // degenerated.
            this.a = new Point3();
            this.b = new Point3();
            this.c = new Point3();
            this.d = new Point3();
        }

        /// <summary>
        /// Constructs a new quad with the given points.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="d"></param>
        /// <param name="dimension"></param>
		public Quad(IPoint3 a, IPoint3 b, IPoint3 c, IPoint3 d, DimensionKind dimension = DimensionKind.XYZ) :
            this(a, b, c, d, DefaultVisibility, dimension)
        {
        }

        /// <summary>
        /// Constructs a new quad with the given points.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <param name="d">May be <code>null</code>.</param>
        /// <param name="visibility"></param>
        /// <param name="dimension"></param>
        public Quad(IPoint3 a, IPoint3 b, IPoint3 c, IPoint3 d, byte visibility, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            // Only a, b and c are checked because d may be null for a degenerated quad.
            if (a == null)
            {
                throw new ArgumentNullException(nameof(a));
            }
            if (b == null)
            {
                throw new ArgumentNullException(nameof(b));
            }
            if (c == null)
            {
                throw new ArgumentNullException(nameof(c));
            }
            this.a = a;
            this.b = b;
            this.c = c;
            this.d = d;
            // The mask is taken as given, so bits for a missing fourth point may stay set.
            this.visibility = visibility;
        }

        /// <summary>
        /// Gets the first point of this quad.
        /// </summary>
        public IPoint3 A
        {
            get
            {
                return a;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                a = value;
            }
        }

        /// <summary>
        /// Gets the second point of this quad.
        /// </summary>
        public IPoint3 B
        {
            get
            {
                return b;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                b = value;
            }
        }

        /// <summary>
        /// Gets the third point of this quad.
        /// </summary>
        public IPoint3 C
        {
            get
            {
                return c;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                c = value;
            }
        }

        /// <summary>
        /// Gets the fourth point of this quad.
        /// May be null which marks this quad as degenerated.
        /// </summary>
        public IPoint3 D
        {
            get
            {
                return d;
            }
            // Unlike A, B and C, null is accepted here, which turns the quad into a degenerated
            // one.
            set
            {
                d = value;
            }
        }

        /// <summary>
        /// Gets the bit mask for the visibility states of this quad.
        /// </summary>
        public byte Visibility
        {
            get
            {
                return visibility;
            }
        }

        /// <summary>
        /// Compares two quad for equality with a maximum error.
        /// </summary>
        /// <param name="a">The first quad.</param>
        /// <param name="b">The second quad.</param>
        /// <param name="maximumError">The maximum allowed error.</param>
        /// <returns></returns>
        public static bool AlmostEqual(Quad a, Quad b, double maximumError)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // The fourth points are compared as well, so a quad with d and one without are equal
            // only if Point3.AlmostEqual accepts that pair. Visibility is not compared.
            return (
                a != null && 
                b != null && 
                Point3.AlmostEqual(a.A, b.A, maximumError) && 
                Point3.AlmostEqual(a.B, b.B, maximumError) && 
                Point3.AlmostEqual(a.C, b.C, maximumError) &&
                Point3.AlmostEqual(a.D, b.D, maximumError)
                );
        }

        /// <summary>
        /// Compares two quads for equality.
        /// </summary>
        /// <param name="a">The first quad.</param>
        /// <param name="b">The second quad.</param>
        /// <returns></returns>
        public static new bool AreEqual(Quad a, Quad b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            return a != null && a.Equals(b);
        }
        
        /// <summary>
        /// Creates a concrete instance from an indexed quad and a list of vertices
        /// </summary>
        /// <param name="face"></param>
        /// <param name="vertices"></param>
        /// <returns></returns>
        public static Quad FromIndexedQuad(IndexedQuad face, IList<IPoint3> vertices)
        {
            if (vertices == null)
            {
                throw new ArgumentNullException(nameof(vertices));
            }
            if (face == null)
            {
                throw new ArgumentNullException(nameof(face));
            }
            Quad newFace;
            // The colored check comes first so that a colored indexed quad keeps its color in the
            // result.
            var coloredFace = face as Media.Contracts.IColored;
            if (coloredFace != null)
            {
                // A negative D index means there is no fourth point, so the quad is built
                // degenerated.
                newFace = new ColoredQuad(vertices[face.A], vertices[face.B], vertices[face.C],
                    face.D >= 0 ? vertices[face.D] : null,
                    face.Visibility, coloredFace.GetColor());
            }
            else
            {
                newFace = new Quad(vertices[face.A], vertices[face.B], vertices[face.C],
                    face.D >= 0 ? vertices[face.D] : null, 
                    face.Visibility);
            }
            return newFace;
        }

        /// Accept method for visitor pattern
        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            return visitor.VisitQuad(this);
        }

        #region Overrides of object

        public override bool Equals(object obj)
        {
            return Equals(obj as Quad);
        }
        
        #region Overrides of ShapeBase

        public override bool Equals(IShape other)
        {
            return Equals(other as Quad);
        }

        #endregion

        /// <summary>
        /// Compares this quad for equality with the other quad.
        /// </summary>
        /// <param name="other">The other quad.</param>
        /// <returns></returns>
        public bool Equals(Quad other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Only the corners take part, in order; two quads with the same points but a different
            // visibility mask are equal. A quad whose corners are rotated, e.g. (b, c, d, a), is
            // not equal.
            return Point3.AreEqual(a, other.A) && Point3.AreEqual(b, other.B) && Point3.AreEqual(c, other.C) && Point3.AreEqual(d, other.D);
        }

        #endregion

        #region Implementation of Shape

        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            existingBoundingBox.Merge(this);
        }

        public override double GetArea()
        {
            // The default uses XYH, not the dimension of this shape.
            return GetArea(DimensionKind.XYH);
        }
        public override double GetArea(DimensionKind dimensionKind)
        {
            // Only visible triangles add to the area, so hiding a face removes its share. A
            // degenerated quad contributes at most triangle [a, b, c].
            return GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
        }

        public override double GetPerimeter()
        {
            // The default uses XYH, not the dimension of this shape.
            return GetPerimeter(DimensionKind.XYH);
        }
        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            switch (dimensionKind)
            {
                // XY collinearity is tested only on a, b and c; d is not considered.
                case DimensionKind.XY:
                    // is triangle degenerated(i.e. all three points collinear in XY)?
                    if (!Point3.AreCollinearXYNaNAware(a, b, c))
                    {
                        // Only visible edges add to the perimeter.
                        return GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
                    }
                    // When a, b and c are collinear the shape is treated as a line, so the longest
                    // visible triangle side is returned instead of a sum. The appended 0.0 keeps
                    // Max from throwing when no triangle is visible, e.g. with both face bits
                    // cleared.
                    return GetTriangles().SelectMany(triangle => triangle.GetLineSegments(), (triangle, linesegment) => linesegment.GetLength(dimensionKind)).Concat(new[] { 0.0 }).Max();
                case DimensionKind.XYZ:
                case DimensionKind.XYH:
                    // is triangle degenerated(i.e. all three points collinear)?
                    if (!Point3.AreCollinearNaNAware(a, b, c))
                    {
                        return GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
                    }
                    return GetTriangles().SelectMany(triangle => triangle.GetLineSegments(), (triangle, linesegment) => linesegment.GetLength(dimensionKind)).Concat(new[] { 0.0 }).Max();
            }
            // Any other dimension kind gives NaN rather than an exception.
            return double.NaN;
        }

        public override IEnumerable<IBoundary> GetBoundaries()
        {
            yield break;
        }

        public override int GetHashCode()
        {
            // Each corner has its own multiplier so that swapping two points usually changes the
            // hash; null corners add nothing. This stays consistent with Equals, which ignores
            // visibility.
            return
                (a != null ? a.GetHashCode() : 0) ^
                (b != null ? 17 * b.GetHashCode() : 0) ^
                (c != null ? 23 * c.GetHashCode() : 0) ^
                (d != null ? 31 * d.GetHashCode() : 0);
        }

        /// <summary>
        /// Gets all line segments according to the visibility.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<LineSegment> GetLineSegments()
        {
            if (IsEdgeVisible(0))
            {
                yield return new LineSegment(a, b, DimensionKind.XYZ);
            }
            if (IsEdgeVisible(1))
            {
                yield return new LineSegment(b, c, DimensionKind.XYZ);
            }
            // Edge numbering: 0 is a-b, 1 is b-c, 2 is c-d and 3 is d-a.
            if (d != null)
            {
                if (IsEdgeVisible(2))
                {
                    yield return new LineSegment(c, d, DimensionKind.XYZ);
                }
                if (IsEdgeVisible(3))
                {
                    yield return new LineSegment(d, a, DimensionKind.XYZ);
                }
            }
            else if (IsEdgeVisible(2))
            {
                // Without d, edge 2 closes the triangle from c back to a, and the bit for edge 3
                // is ignored.
                yield return new LineSegment(c, a, DimensionKind.XYZ);
            }
        }

        /// <summary>
        /// Gets all triangles according to the visibility.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Triangle> GetTriangles()
        {
            if (IsFaceVisible(0))
            {
                yield return new Triangle(a, b, c, DimensionKind.XYZ);
            }
            // The second triangle needs d, whatever its visibility bit says.
            if (d != null && IsFaceVisible(1))
            {
                yield return new Triangle(a, c, d, DimensionKind.XYZ);
            }
        }
        
        /// <summary>
        /// Gets all vertices of this face.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPoint3> GetVertices()
        {
            yield return a;
            yield return b;
            yield return c;
            if (d != null)
            {
                yield return d;
            }
        }

        /// <summary>
        /// Checks whether a ray intersects with this quad. 
        /// With respect to the visibility, only visible faces will be checked.
        /// </summary>
        /// <param name="ray"></param>
        /// <param name="tolerance"></param>
        /// <param name="distanceToRay"></param>
        /// <returns></returns>
        public double? Intersects(ref Ray3 ray, double tolerance, out double distanceToRay)
        {
            // No point checked against the ray, as this must be performant.

            // Check the first face.
            if (IsFaceVisible(0))
            {
                // The first hit is returned, so a hit on [a, b, c] is reported even if [a, c, d]
                // would be hit closer.
                ray.Intersects(new Triangle(a, b, c, DimensionKind.XYZ), out double? rayIntersectsAtDistance);
                if (rayIntersectsAtDistance.HasValue)
                {
                    // A real hit means the ray touches the surface, so the distance to the ray is
                    // zero.
                    distanceToRay = 0.0;
                    return rayIntersectsAtDistance;
                }
            }

            // Check the second face.
            if (d != null && IsFaceVisible(1))
            {
                ray.Intersects(new Triangle(a, c, d, DimensionKind.XYZ), out double? rayIntersectsAtDistance);
                if (rayIntersectsAtDistance.HasValue)
                {
                    distanceToRay = 0.0;
                    return rayIntersectsAtDistance;
                }
            }
            // NaN marks that there is no distance to report when nothing was hit.
            distanceToRay = double.NaN;
            return null;
        }

        /// <summary>
        /// Checks whether the edge with the given integer is visible.
        /// </summary>
        /// <param name="edge">Zero-based integer of the edge.</param>
        /// <returns></returns>
        public bool IsEdgeVisible(int edge)
        {
            // Only 0 to 3 are edges; larger values would address the face bits.
            if (edge < 0 || edge >= 4)
            {
                throw new ArgumentException(Resources.InvalidEdgeIndex, nameof(edge));
            }
            // Example: edge 2 tests bit 4 (1 << 2), and 63 & 4 > 0, so it is visible.
            return (visibility & (1 << edge)) > 0;
        }

        /// <summary>
        /// Checks whether the face with the given integer is visible.
        /// </summary>
        /// <param name="face">Zero-based integer of the face: 0 is [a,b,c], 1 [a,c,d].</param>
        /// <returns></returns>
        public bool IsFaceVisible(int face)
        {
            // Only 0 and 1 are faces; the exception reuses the message meant for edge indices.
            if (face < 0 || face >= 2)
            {
                throw new ArgumentException(Resources.InvalidEdgeIndex, nameof(face));
            }
            // Example: face 1 tests bit 32 (16 << 1), which is bit 5 of the mask.
            return (visibility & (16 << face)) > 0;
        }

        /// <summary>
        /// Changes the visibility of the edge with the given integer.
        /// </summary>
        /// <param name="edge">Zero-based integer of the edge.</param>
        /// <param name="visible">Whether is visibile.</param>
        /// <returns></returns>
        public void MakeEdgeVisible(int edge, bool visible)
        {
            if (edge < 0 || edge >= 4)
            {
                throw new ArgumentException(Resources.InvalidEdgeIndex, nameof(edge));
            }
            if (visible)
            {
                visibility |= (byte)(1 << edge);
            }
            else
            {
                // unchecked is needed because ~(1 << edge) is a negative int that does not fit in
                // a byte; the cast keeps the low eight bits, clearing just the one edge bit.
                visibility &= unchecked((byte)~(1 << edge));
            }
        }

        /// <summary>
        /// Changes the visibility of the face with the given integer.
        /// </summary>
        /// <param name="face">Zero-based integer of the face: 0 is [a,b,c], 1 [a,c,d].</param>
        /// <param name="visible">Whether is visibile.</param>
        /// <returns></returns>
        public void MakeFaceVisible(int face, bool visible)
        {
            if (face < 0 || face >= 2)
            {
                throw new ArgumentException(Resources.InvalidEdgeIndex, nameof(face));
            }
            if (visible)
            {
                visibility |= (byte)(16 << face);
            }
            else
            {
                // Same as for edges: the cast keeps the low byte, so only this face bit is
                // cleared.
                visibility &= unchecked((byte)~(16 << face));
            }
        }

        #endregion

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return GetVertices();
        }

        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            // Removing nothing leaves the shape unchanged, and the same instance is returned.
            if (point == null)
            {
                return this;
            }
            if (equalityComparer == null)
            {
                throw new ArgumentNullException(nameof(equalityComparer));
            }
            // Returning this when no corner matches lets callers tell by reference that nothing
            // was removed.
            if (!GetConstructionVertices().Contains(point, equalityComparer))
            {
                return this;
            }
            // Every corner matching the comparer is dropped, so duplicate corners vanish together.
            // Example: a quad with a == c loses two points and becomes a line segment.
            var newVertices = GetConstructionVertices().WhereNot(v => equalityComparer.Equals(point, v)).ToList();
            // The result shrinks to the simplest shape for the remaining count, down to a bare
            // point or null.
            if (newVertices.Count == 0)
            {
                return null;
            }
            if (newVertices.Count == 1)
            {
                return newVertices[0];
            }
            if (newVertices.Count == 2)
            {
                return new LineSegment(newVertices[0], newVertices[1], Dimension);
            }
            if (newVertices.Count == 3)
            {
                return new Triangle(newVertices[0], newVertices[1], newVertices[2], Dimension);
            }
            // At most four corners exist and the check above ensures at least one is removed, so
            // three or fewer always remain.
            throw new InvalidOperationException(Resources.ProgrammError_ThisLocationShouldBeUnreachable);
        }

        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // Corners are transformed only when there is no context or when the context accepts
            // this quad.
            if (context == null || context.Add(this))
            {
                // The corners are transformed in place, so points shared with other shapes move
                // for those shapes as well.
                a?.Transform(ref transform, context);
                b?.Transform(ref transform, context);
                c?.Transform(ref transform, context);
                d?.Transform(ref transform, context);
            }
        }

        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if (context == null || context.Add(this))
            {
                // Stops at the first corner that fails; corners before it are already transformed
                // and are not restored.
                if (a != null && !a.Transform(shapeTransform, context))
                {
                    return false;
                }
                if (b != null && !b.Transform(shapeTransform, context))
                {
                    return false;
                }
                if (c != null && !c.Transform(shapeTransform, context))
                {
                    return false;
                }
                if (d != null && !d.Transform(shapeTransform, context))
                {
                    return false;
                }
            }
            // Also returns true when the context rejects the quad without transforming anything.
            return true;
        }
    }
}
