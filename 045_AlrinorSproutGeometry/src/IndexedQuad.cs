using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Represents a quadrilateral between four vertices.
    /// </summary>
    [Serializable]
    public class IndexedQuad : IContainsIndexedWireframe, IEquatable<IndexedQuad>
    {
        private int a;
        private int b;
        private int c;

        [DataMember(Name = "v")]
        private byte visibility;

        private int d;

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedQuad"/> class.
        /// </summary>
        public IndexedQuad()
        {
            // Bits 0 to 3 flag edges a-b, b-c, c-d (or c-a on a triangle) and d-a; bits 4 and 5
            // flag triangles a-b-c and a-c-d. The default 0x3f makes every edge and both triangles
            // visible.
            this.visibility = 0x0f | (0x03 << 4);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedQuad"/> class that has only three vertices.
        /// </summary>
        /// <param name="a">Index of first vertex.</param>
        /// <param name="b">Index of second vertex.</param>
        /// <param name="c">Index of third vertex.</param>
        public IndexedQuad(int a, int b, int c)
            : this(a, b, c, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedQuad"/> class from four vertex indices.
        /// </summary>
        /// <param name="a">Index of first vertex.</param>
        /// <param name="b">Index of second vertex.</param>
        /// <param name="c">Index of third vertex.</param>
        /// <param name="d">Index of fourth vertex.</param>
        public IndexedQuad(int a, int b, int c, int d)
        {
            // Set before the index checks so a fully visible default holds even for the
            // three-vertex case, where D is -1.
            this.visibility = 0x0f | (0x03 << 4);

            // Only a, b and c must be non-negative; d stays unchecked because any negative d marks
            // a triangle.
            if (a < 0)
            {
                throw new ArgumentException(Resources.GRM_IDXFACEVERTEXINDEXINVALID);
            }

            if (b < 0)
            {
                throw new ArgumentException(Resources.GRM_IDXFACEVERTEXINDEXINVALID);
            }

            if (c < 0)
            {
                throw new ArgumentException(Resources.GRM_IDXFACEVERTEXINDEXINVALID);
            }

            this.a = a;
            this.b = b;
            this.c = c;
            this.D = d;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedQuad"/> class from four vertex indices and
        /// visibility data.
        /// </summary>
        /// <param name="a">Index of first vertex.</param>
        /// <param name="b">Index of second vertex.</param>
        /// <param name="c">Index of third vertex.</param>
        /// <param name="d">Index of fourth vertex.</param>
        /// <param name="visibility">Edge and face visibility.</param>
        public IndexedQuad(int a, int b, int c, int d, byte visibility)
            : this(a, b, c, d)
        {
            // Masks to the low six bits, the only ones the class reads, so 0xff becomes 0x3f.
            this.visibility = (byte)(visibility & 0x3f);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexedQuad"/> class that is identical to a specified indexed
        /// quad.
        /// </summary>
        /// <param name="indexedQuad">An indexed quad.</param>
        public IndexedQuad(IndexedQuad indexedQuad)
        {
            // Overwritten below by the copied visibility; it only gives the field a value before
            // the null check can throw.
            this.visibility = 0x0f | (0x03 << 4);

            if (indexedQuad == null)
            {
                throw new ArgumentNullException(Resources.GRM_IDXFACEIS_NULL);
            }

            // Goes through the setters, so a source with negative A, B or C still throws here.
            this.A = indexedQuad.A;
            this.B = indexedQuad.B;
            this.C = indexedQuad.C;
            this.D = indexedQuad.D;
            this.visibility = indexedQuad.Visibility;
        }

        /// <summary>
        /// Gets or sets the index of the first vertex.
        /// </summary>
        public int A
        {
            get
            {
                return this.a;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(Resources.GRM_IDXFACEVERTEXINDEXINVALID);
                }

                this.a = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the second vertex.
        /// </summary>
        public int B
        {
            get
            {
                return this.b;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(Resources.GRM_IDXFACEVERTEXINDEXINVALID);
                }

                this.b = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the third vertex.
        /// </summary>
        public int C
        {
            get
            {
                return this.c;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(Resources.GRM_IDXFACEVERTEXINDEXINVALID);
                }

                this.c = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the fourth vertex. An value less than zero indicates there is no fourth vertex.
        /// </summary>
        public int D
        {
            get
            {
                return this.d;
            }

            set
            {
                this.d = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the quad has any non-visible edges.
        /// </summary>
        public bool HasInvisibleEdges
        {
            get
            {
                // A triangle has only three edges, so only bits 0 to 2 are tested; bit 3 is
                // ignored there.
                return this.IsTriangle
                ? (this.visibility & 0x07) != 0x07
                : (this.visibility & 0x0f) != 0x0f;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the quad has any non-visible faces.
        /// </summary>
        public bool HasInvisibleFaces
        {
            get
            {
                // For a triangle only triangle a-b-c (bit 4) counts; bit 5 is tested only for a
                // real quad.
                return this.IsTriangle
                ? (this.visibility & (0x01 << 4)) != (0x01 << 4)
                : (this.visibility & (0x03 << 4)) != (0x03 << 4);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the quad is degenerated.
        /// </summary>
        public bool IsDegenerated
        {
            get
            {
                // For a quad, the pairs b-d and c-a's opposite are not compared, so only the
                // listed coincidences count; d equal to c also makes IsTriangle true.
                return this.a == this.b
                || this.a == this.c
                || this.b == this.c
                || (this.d >= 0
                && ((this.a == this.d) || (this.c == this.d)));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this face actually is a triangle
        /// </summary>
        public bool IsTriangle
        {
            // D equal to C collapses the quad onto triangle a-b-c, so it is treated as a triangle.
            get { return this.d < 0 || this.d == this.c; }
        }

        /// <summary>
        /// Gets the visibility data for the face.
        /// </summary>
        public byte Visibility
        {
            get
            {
                return this.visibility;
            }
        }

        /// <summary>
        /// Checks whether the two given indexed quads are equal.
        /// </summary>
        /// <param name="a">An indexed quad.</param>
        /// <param name="b">An indexed quad.</param>
        /// <returns>True if both refer to the same instance, both are null or both have the same values, otherwise false.</returns>
        public static bool AreEqual(IndexedQuad a, IndexedQuad b)
        {
            // The == here is reference comparison because the class does not overload it; it
            // covers both-null and same-instance before Equals runs.
            return (a == b) || ((a != null) && a.Equals(b));
        }

        /// <summary>
        /// Converts an indexed quad into an indexed quad. Colored faces are converted to colored indexed quads.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <param name="indexOffset">The index offset.</param>
        /// <param name="isColored">Returns a value indicating whether the given face was colored.</param>
        /// <returns>The converted face.</returns>
        public static IndexedQuad FromIndexedQuad(IndexedQuad face, int indexOffset, out bool isColored)
        {
            if (face == null)
            {
                throw new ArgumentNullException(Resources.GRM_IDXFACEIS_NULL);
            }

            // The colored check must come first because a colored face is also an IndexedQuad and
            // would otherwise lose its color.
            var coloredFace = face as IColored;
            if (coloredFace != null)
            {
                isColored = true;
                // A negative D is kept as is, so the offset never turns a missing fourth vertex
                // into a valid index; e.g. D = -1 with offset 10 stays -1.
                return new ColoredIndexedQuad(
                    face.A + indexOffset, face.B + indexOffset, face.C + indexOffset,
                    face.D >= 0 ? face.D + indexOffset : face.D,
                    face.Visibility, coloredFace.GetColor());
            }

            isColored = false;
            return new IndexedQuad(
                face.A + indexOffset, face.B + indexOffset, face.C + indexOffset,
                face.D >= 0 ? face.D + indexOffset : face.D,
                face.Visibility);
        }

        /// <summary>
        /// Converts a quad into an indexed quad. Colored faces are converted to colored indexed quads.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <param name="insertVertex">Insert vertex function.</param>
        /// <param name="isColored">Returns a value indicating whether the given face or any of its vertices was colored.</param>
        /// <returns>The converted face.</returns>
        public static IndexedQuad FromQuad(
            Quad face,
            Func<Quad, IPoint3, int> insertVertex,
            out bool isColored)
        {
            if (insertVertex == null)
            {
                throw new ArgumentNullException(Resources.GRM_DELEGATEIS_NULL);
            }

            if (face == null)
            {
                throw new ArgumentNullException(Resources.GRM_IDXFACEIS_NULL);
            }

            // A colored quad keeps its face color; its vertex colors are not inspected in this
            // branch.
            var coloredFace = face as IColored;
            if (coloredFace != null)
            {
                isColored = true;
                // A null D maps to -1, which marks the result as a triangle. insertVertex runs for
                // a, b, c, then d, so vertices are added in that order.
                return new ColoredIndexedQuad(
                    insertVertex(face, face.A),
                    insertVertex(face, face.B),
                    insertVertex(face, face.C),
                    face.D != null ? insertVertex(face, face.D) : -1,
                    face.Visibility, coloredFace.GetColor());
            }

            // Reports color found only on vertices so the caller can react, while the returned
            // face itself carries no color.
            isColored = (face.A is IColored) || (face.B is IColored) || (face.C is IColored)
                || (face.D is IColored);
            return new IndexedQuad(
                insertVertex(face, face.A),
                insertVertex(face, face.B),
                insertVertex(face, face.C),
                face.D != null ? insertVertex(face, face.D) : -1,
                face.Visibility);
        }

        /// <summary>
        /// Determines if a given index is used by this face.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>True if this face uses the given index, otherwise false.</returns>
        public bool Contains(int index)
        {
            // The d >= 0 guard keeps a negative search index from matching the "no fourth vertex"
            // marker.
            return this.a == index || this.b == index || this.c == index || (this.d >= 0 && this.d == index);
        }

        /// <summary>
        /// Checks for value equality.
        /// </summary>
        /// <param name="other">An indexed quad.</param>
        /// <returns>True if the given quad has the same values as this quad, otherwise false.</returns>
        public bool Equals(IndexedQuad other)
        {
            if (other == null)
            {
                return false;
            }

            // Visibility is not compared, so faces that differ only in visibility are equal; this
            // matches GetHashCode, which also ignores it.
            return (this == other) || (this.a == other.A && this.b == other.B && this.c == other.C && this.d == other.D);
        }

        /// <summary>
        /// Gets all faces of the quad face.
        /// </summary>
        /// <returns>All (visible) faces of the quad face.</returns>
        public IEnumerable<IndexedTriangle> GetFaces()
        {
            // Colored faces yield colored triangles in the same color, so color survives the
            // split.
            var coloredFace = this as IColored;
            if (coloredFace != null)
            {
                var col = coloredFace.GetColor();

                if (this.IsFaceVisible(0))
                {
                    yield return new ColoredIndexedTriangle(this.a, this.b, this.c, col);
                }

                // Splits along the diagonal a-c: the second triangle is a-c-d. Its visibility is
                // bit 5. When D equals C this triangle is degenerate but is still yielded if bit 5
                // is set.
                if (this.d >= 0 && this.IsFaceVisible(1))
                {
                    yield return new ColoredIndexedTriangle(this.a, this.c, this.d, col);
                }
            }
            else
            {
                if (this.IsFaceVisible(0))
                {
                    yield return new IndexedTriangle(this.a, this.b, this.c);
                }

                if (this.d >= 0 && this.IsFaceVisible(1))
                {
                    yield return new IndexedTriangle(this.a, this.c, this.d);
                }
            }
        }

        /// <summary>
        /// Determines a hash code for this quad.
        /// </summary>
        /// <returns>A hash code for this quad.</returns>
        public override int GetHashCode()
        {
            // Visibility is left out to stay consistent with Equals. Multiplying by distinct
            // primes makes vertex order matter, so (1,2,3,-1) and (2,1,3,-1) usually hash
            // differently.
            return this.a.GetHashCode() ^ 17 * this.b.GetHashCode() ^ 23 * this.c.GetHashCode()
                  ^ 31 * this.d.GetHashCode();
        }

        /// <summary>
        /// Gets all line segments of the quad face used for visualization.
        /// </summary>
        /// <param name="vertices">The vertices of the quad</param>
        /// <returns>All (visible) line segments of the quad face.</returns>
        public virtual IEnumerable<LineSegment> GetLineSegments(IList<IPoint3> vertices)
        {
            // Indices are used directly into the list, so every vertex index, including d when
            // non-negative, must be below vertices.Count or the indexer throws during enumeration.
            if (vertices == null)
            {
                throw new ArgumentNullException(Resources.GRM_TRIANGLEIS_COLLECTION_NULL);
            }

            // Edges whose ends share an index are skipped so no zero-length segment is produced.
            if (this.IsEdgeVisible(0) && this.a != this.b)
            {
                yield return
                    new LineSegment(vertices[this.a], vertices[this.b], DimensionKind.XYZ);
            }

            if (this.IsEdgeVisible(1) && this.b != this.c)
            {
                yield return
                    new LineSegment(vertices[this.b], vertices[this.c], DimensionKind.XYZ);
            }

            // For a quad, edge 2 is c-d and edge 3 is d-a; for a triangle, edge 2 closes c-a and
            // bit 3 is never read.
            if (this.d >= 0)
            {
                if (this.IsEdgeVisible(2) && this.c != this.d)
                {
                    yield return
                        new LineSegment(vertices[this.c], vertices[this.d], DimensionKind.XYZ);
                }

                if (this.IsEdgeVisible(3) && this.d != this.a)
                {
                    yield return
                        new LineSegment(vertices[this.d], vertices[this.a], DimensionKind.XYZ);
                }
            }
            else
            {
                if (this.IsEdgeVisible(2) && this.c != this.a)
                {
                    yield return
                        new LineSegment(vertices[this.c], vertices[this.a], DimensionKind.XYZ);
                }
            }
        }

        /// <summary>
        /// Gets all line segments of the quad only representing the wireframe without cross connections.
        /// </summary>
        /// <returns>All wireframe line segments of the quad.</returns>
        public IEnumerable<IndexedLineSegment> GetWireframe()
        {
            // Yields only the outline edges; the a-c diagonal shared by both triangles is never
            // returned.
            var coloredFace = this as IColored;
            if (coloredFace != null)
            {
                var col = coloredFace.GetColor();

                if (this.IsEdgeVisible(0) && this.a != this.b)
                {
                    yield return
                        new ColoredIndexedLineSegment(this.a, this.b, col);
                }

                if (this.IsEdgeVisible(1) && this.b != this.c)
                {
                    yield return
                        new ColoredIndexedLineSegment(this.b, this.c, col);
                }

                if (this.d >= 0)
                {
                    if (this.IsEdgeVisible(2) && this.c != this.d)
                    {
                        yield return
                            new ColoredIndexedLineSegment(this.c, this.d, col);
                    }

                    if (this.IsEdgeVisible(3) && this.d != this.a)
                    {
                        yield return
                            new ColoredIndexedLineSegment(this.d, this.a, col);
                    }
                }
                else
                {
                    if (this.IsEdgeVisible(2) && this.c != this.a)
                    {
                        yield return
                            new ColoredIndexedLineSegment(this.c, this.a, col);
                    }
                }
            }
            else
            {
                if (this.IsEdgeVisible(0) && this.a != this.b)
                {
                    yield return
                        new IndexedLineSegment(this.a, this.b);
                }

                if (this.IsEdgeVisible(1) && this.b != this.c)
                {
                    yield return
                        new IndexedLineSegment(this.b, this.c);
                }

                if (this.d >= 0)
                {
                    if (this.IsEdgeVisible(2) && this.c != this.d)
                    {
                        yield return
                            new IndexedLineSegment(this.c, this.d);
                    }

                    if (this.IsEdgeVisible(3) && this.d != this.a)
                    {
                        yield return
                            new IndexedLineSegment(this.d, this.a);
                    }
                }
                else
                {
                    if (this.IsEdgeVisible(2) && this.c != this.a)
                    {
                        yield return
                            new IndexedLineSegment(this.c, this.a);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the given edge is visible.
        /// </summary>
        /// <param name="edge">Zero-base index of edge. Values range from 0 to 3.</param>
        /// <returns>True if the given edge is visible, otherwise false.</returns>
        public bool IsEdgeVisible(int edge)
        {
            // Only indices 0 to 3 are valid because edge flags occupy the low four bits.
            if (edge < 0 || edge >= 4)
            {
                throw new ArgumentException(Resources.GRM_FACEEDGEINDEX_INVALID, Resources.GRM_ARGFACEEDGESTATUS);
            }

            // Face flags live at bits 4 and 5, so face index 0 or 1 is shifted by 4.
            return (this.visibility & (0x01 << edge)) > 0;
        }

        /// <summary>
        /// Determines whether the given triangle face is visible.
        /// </summary>
        /// <param name="face">Zero-base index of triangle face. Value 0 is the triangle of first, second and third vertex. Value 1 is the triangle of first, third and fourth vertex (if face is quad)</param>
        /// <returns>True if the given face is visible, otherwise false.</returns>
        public bool IsFaceVisible(int face)
        {
            if (face < 0 || face >= 2)
            {
                throw new ArgumentException(Resources.GRM_FACEEDGEINDEX_INVALID, Resources.GRM_IDXFACEIS_NULL);
            }

            return (this.visibility & (0x01 << (4 + face))) > 0;
        }

        /// <summary>
        /// Makes the given edge visible or invisible.
        /// </summary>
        /// <param name="edge">Zero-base index of edge. Values range from 0 to 3.</param>
        /// <param name="visible">True to activate the visibility, false to deactivate it.</param>
        public void MakeEdgeVisible(int edge, bool visible)
        {
            if (edge < 0 || edge >= 4)
            {
                throw new ArgumentException(Resources.GRM_FACEEDGEINDEX_INVALID, Resources.GRM_ARGFACEEDGESTATUS);
            }

            if (visible)
            {
                this.visibility |= (byte)(0x01 << edge);
            }
            else
            {
                // Cast after the complement because ~ on an int gives a negative value; the cast
                // keeps the low byte so only the chosen bit is cleared.
                this.visibility &= (byte)~(0x01 << edge);
            }
        }

        /// <summary>
        /// Makes the given triangle face visible or invisible.
        /// </summary>
        /// <param name="face">Zero-base index of triangle face. Value 0 is the triangle of first, second and third vertex. Value 1 is the triangle of first, third and fourth vertex (if face is quad)</param>
        /// <param name="visible">True to activate the visibility, false to deactivate it.</param>
        public void MakeFaceVisible(int face, bool visible)
        {
            if (face < 0 || face >= 2)
            {
                throw new ArgumentException(Resources.GRM_FACEEDGEINDEX_INVALID, Resources.GRM_IDXFACEIS_NULL);
            }

            if (visible)
            {
                // Not cleared for triangles: bit 5 may stay set and is used again if a fourth
                // vertex is given later.
                this.visibility |= (byte)(0x01 << (4 + face));
            }
            else
            {
                this.visibility &= (byte)~(0x01 << (4 + face));
            }
        }
    }
}
