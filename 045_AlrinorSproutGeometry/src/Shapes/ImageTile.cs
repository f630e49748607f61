/*
 * Represents a four-cornered tile whose corners nw, sw, se and ne are held as point objects, with
 * all geometry derived from them on demand. Area and perimeter come either from two triangles
 * split along the nw–se diagonal or from the closed four-edge loop. Both follow the same corner
 * order as GetVertices. Equality, hashing and bounding-box growth read only the four corners; the
 * texture and grid take no part in them. Transforms act on the corner objects themselves, so the
 * tile changes by changing its points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry.Shapes
{
    /// <summary>
    /// This class describes a ImageTile that is used to store
    /// and visualize 3D surfaces efectively and efficiently.
    /// </summary>
    public class ImageTile : Face, IEquatable<ImageTile>, IContainsLineSegments, IContainsVertices
    {
        #region private fields

        private IPoint3 ne;
        private IPoint3 nw;
        private IPoint3 se;
        private IPoint3 sw;
        /// <summary>
        /// Readonly and created in every constructor, so each tile owns exactly one texture for its
        /// lifetime; callers change it through the getter rather than replacing it.
        /// </summary>
        private readonly Texture texture;
        /// <summary>
        /// No constructor sets this, so it stays null until assigned through the Grid setter, which
        /// accepts any value including null.
        /// </summary>
        private IPoint3[,] grid;

        #endregion

        #region public methods

        /// <summary>
        /// Gives every corner a fresh Point3 of its own, so the corners are distinct objects and
        /// transforming one does not move another.
        /// </summary>
        public ImageTile(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            texture = new Texture();
            nw = new Point3();
            sw = new Point3();
            se = new Point3();
            ne = new Point3();
        }

        /// <summary>
        /// Checks nw, sw and se in that order, so when several are null the first of them is the
        /// one reported; the given point objects are stored as they are, not copied.
        /// </summary>
        public ImageTile(IPoint3 nw, IPoint3 sw, IPoint3 se, IPoint3 ne, DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
            texture = new Texture();
            if (nw == null)
                throw new ArgumentNullException(nameof(nw));
            if (sw == null)
                throw new ArgumentNullException(nameof(sw));
            if (se == null)
                throw new ArgumentNullException(nameof(se));
            this.nw = nw;
            this.sw = sw;
            this.se = se;
            this.ne = ne;
        }

        public IPoint3 NE
        {
            get { return ne; }
            set
            {
                // Each corner setter rejects null, so a corner assigned through these properties
                // always has a point to hash, compare and transform.
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                ne = value;
            }
        }

        public IPoint3 NW
        {
            get { return nw; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                nw = value;
            }
        }

        public IPoint3 SE
        {
            get { return se; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                se = value;
            }
        }

        public IPoint3 SW
        {
            get { return sw; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                sw = value;
            }
        }

        public Texture Texture
        {
            get { return texture; }
        }


        public IPoint3[,] Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        /// <summary>
        /// Identical references, including both null, count as equal; otherwise each corresponding
        /// corner must agree within maximumError as judged by Point3.AlmostEqual.
        /// </summary>
        public static bool AlmostEqual(ImageTile a, ImageTile b, double maximumError)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a == null || b == null)
                return false;

            return Point3.AlmostEqual(a.NW, b.NW, maximumError) && Point3.AlmostEqual(a.SW, b.SW, maximumError) && Point3.AlmostEqual(a.SE, b.SE, maximumError) && Point3.AlmostEqual(a.NE, b.NE, maximumError);
        }


        /// <summary>
        /// Two null arguments match through ReferenceEquals; otherwise a null first argument gives
        /// false and the rest goes to the typed Equals.
        /// </summary>
        public static bool AreEqual(ImageTile a, ImageTile b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a ==null)
                return false;

            return a.Equals(b);
        }

        public override bool Equals(object obj)
        {
            // A non-ImageTile argument becomes null through the as cast, which the typed Equals
            // turns into false.
            var other = obj as ImageTile;
            return Equals(other);
        }

        public override bool Equals(IShape other)
        {
            var image = other as ImageTile;
            return Equals(image);
        }

        public bool Equals(ImageTile other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Exact corner-by-corner comparison; corner order matters, so a tile with the same
            // points at rotated positions is not equal.
            return Point3.AreEqual(nw, other.NW)
                   && Point3.AreEqual(sw, other.SW)
                   && Point3.AreEqual(se, other.SE)
                   && Point3.AreEqual(ne, other.NE);
        }

        public override void ExtendBoundingBox(ref AxisAlignedBox existingBoundingBox)
        {
            // Grows the caller's box in place to enclose the four corner points.
            existingBoundingBox.Merge(GetVertices());
        }

        public override double GetArea()
        {
            // The parameterless form measures in XYH.
            return GetArea(DimensionKind.XYH);
        }

        public override double GetArea(DimensionKind dimensionKind)
        {
            // Sums the two triangles from GetTriangles; for a unit square nw(0,1), sw(0,0),
            // se(1,0), ne(1,1) each triangle is 0.5, giving 1.0.
            return GetTriangles().Sum(triangle => triangle.GetArea(dimensionKind));
        }

        public override IEnumerable<IBoundary> GetBoundaries()
        {
            // Yields an empty sequence; the tile reports no boundaries.
            yield break;
        }

        public override IEnumerable<IPoint3> GetConstructionVertices()
        {
            return GetVertices();
        }

        public override int GetHashCode()
        {
            // Different multipliers per corner make the hash depend on which corner holds which
            // point, and null corners contribute 0.
            return (nw != null ? nw.GetHashCode() : 0) ^ (sw != null ? 17 * sw.GetHashCode() : 0) ^ (se != null ? 23 * se.GetHashCode() : 0) ^ (ne != null ? 31 * ne.GetHashCode() : 0);
        }

        /// <summary>
        /// Edges run nw→sw→se→ne and back to nw, closing the loop in the same order as GetVertices.
        /// </summary>
        public virtual IEnumerable<LineSegment> GetLineSegments()
        {
            yield return new LineSegment(nw, sw);
            yield return new LineSegment(sw, se);
            yield return new LineSegment(se, ne);
            yield return new LineSegment(ne, nw);
        }

        public override double GetPerimeter()
        {
            return GetPerimeter(DimensionKind.XYH);
        }

        public override double GetPerimeter(DimensionKind dimensionKind)
        {
            // XY uses a planar collinearity test, XYZ and XYH share the spatial one, and any other
            // kind falls through to NaN.
            switch (dimensionKind)
            {
                case DimensionKind.XY:
                    // Only nw, sw and se are tested, with a tolerance of 1e-12; when they are
                    // collinear the result is the longest of the six triangle edges, and the
                    // appended 0.0 keeps Max from throwing on an empty sequence.
                    if (Point3.AreCollinearXYNaNAware(nw, sw, se, 1e-12))
                    {
                        // we must subtract (i.e. distract rather then simply don't add) the common part of those line segments because they are all sharing the same LineSegment
                        return GetTriangles().SelectMany(triangle => triangle.GetLineSegments(), (triangle, linesegment) => linesegment.GetLength(dimensionKind)).Concat(new[]
                                                                                                                                                                                {
                                                                                                                                                                                    0.0
                                                                                                                                                                                }).Max();
                    }
                    // Sums the four loop edges; the unit square above gives 1+1+1+1 = 4.
                    return GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));

                case DimensionKind.XYZ:
                case DimensionKind.XYH:
                    if (Point3.AreCollinearNaNAware(nw, sw, se, 1e-12))
                    {
                        // we must subtract (i.e. distract rather then simply don't add) the common part of those line segments because they are all sharing the same LineSegment
                        return GetTriangles().SelectMany(triangle => triangle.GetLineSegments(), (triangle, linesegment) => linesegment.GetLength(dimensionKind)).Concat(new[]
                                                                                                                                                                                {
                                                                                                                                                                                    0.0
                                                                                                                                                                                }).Max();
                    }
                    return GetLineSegments().Sum(lineSegment => lineSegment.GetLength(dimensionKind));
            }
            // Reached for any dimension kind other than XY, XYZ and XYH.
            return double.NaN;
        }

        public override IEnumerable<Triangle> GetTriangles()
        {
            // Both triangles share the nw–se diagonal, so together they cover the quadrilateral
            // without overlap when it is convex.
            yield return new Triangle(nw, sw, se);
            yield return new Triangle(nw, se, ne);
        }



        public IEnumerable<IPoint3> GetVertices()
        {
            yield return nw;
            yield return sw;
            yield return se;
            yield return ne;
        }

        /// <summary>
        /// A null point returns this tile unchanged, a null comparer throws ArgumentNullException,
        /// and any other call throws NotSupportedException.
        /// </summary>
        public override IShape RemovePoint(IPoint3 point, IEqualityComparer<IPoint3> equalityComparer)
        {
            if (point == null)
                return this;
            if (equalityComparer == null)
                throw new ArgumentNullException(nameof(equalityComparer));
            throw new System.NotSupportedException(); 
          
        }

        public override void Transform(ref Matrix4D transform, TransformationContext context)
        {
            // With a context, the corners are transformed only when Add returns true; without one
            // they are always transformed. Null corners are skipped.
            if ((context == null || context.Add(this)))
            {
                if (nw != null)
                    ((IShape)nw).Transform(ref transform, context);
                if (sw != null)
                    ((IShape)sw).Transform(ref transform, context);
                if (se != null)
                    ((IShape)se).Transform(ref transform, context);
                if (ne != null)
                    ((IShape)ne).Transform(ref transform, context);
            }
        }

        public override bool Transform(IShapeTransform shapeTransform, TransformationContext context)
        {
            if ((context == null || context.Add(this)))
            {
                // Stops at the first corner whose transform returns false, leaving the corners
                // before it already transformed and those after it untouched.
                if (nw != null && ((IShape)nw).Transform(shapeTransform, context) == false)
                {
                    return false;
                }
                if (sw != null && ((IShape)sw).Transform(shapeTransform, context) == false)
                {
                    return false;
                }
                if (se != null && ((IShape)se).Transform(shapeTransform, context) == false)
                {
                    return false;
                }
                if (ne != null && ((IShape)ne).Transform(shapeTransform, context) == false)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region protected internal methods

        protected internal override Shape Accept(ShapeVisitor visitor)
        {
            // Double dispatch: the visitor picks its ImageTile handler and its result is returned
            // as is.
            return visitor.VisitImageTile(this);
        }

        #endregion
    }
}
