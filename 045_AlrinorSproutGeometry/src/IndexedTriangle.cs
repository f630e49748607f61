using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Shapes = Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// A base class representing indexed triangles.
    /// </summary>
    [Serializable]
    public class IndexedTriangle : Alrinor.Sprout.Geometry.Contracts.IContainsIndexedWireframe, IEquatable<IndexedTriangle>
    {
        /// <summary>
        /// Indices are kept non-negative by the constructor and setters; nothing here checks them
        /// against a vertex count.
        /// </summary>
        private int a;
        private int b;
        private int c;

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geometry.IndexedTriangle" /> class.
        /// </summary>
        public IndexedTriangle() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geometry.IndexedTriangle" /> class.
        /// </summary>
        /// <param name="a">Index of the first point.</param>
        /// <param name="b">Index of the second point.</param>
        /// <param name="c">Index of the third point.</param>
        /// <exception cref="System.ArgumentException">
        /// Thrown when any index is less than zero.
        /// </exception>
        public IndexedTriangle(int a, int b, int c)
        {
            if (a < 0) { throw new ArgumentException(Resources.ArgumentExceptionBadFaceVertexIndex); }
            if (b < 0) { throw new ArgumentException(Resources.ArgumentExceptionBadFaceVertexIndex); }
            if (c < 0) { throw new ArgumentException(Resources.ArgumentExceptionBadFaceVertexIndex); }

            this.a = a;
            this.b = b;
            this.c = c;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Geometry.IndexedTriangle" /> class.
        /// </summary>
        /// <param name="indexedTriangle">An <see cref="IndexedTriangle"/>.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when <paramref name="indexedTriangle"/> is <see langword="null"/>.
        /// </exception>
        public IndexedTriangle(IndexedTriangle indexedTriangle)
        {
            if (indexedTriangle == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionVertexIndex); }

            this.a = indexedTriangle.A;
            this.b = indexedTriangle.B;
            this.c = indexedTriangle.C;
        }

        /// <summary>
        /// Gets or sets the first point index.
        /// </summary>
        /// <value>The first point index.</value>
        /// <exception cref="System.ArgumentException">
        /// Thrown when <paramref name="value"/> is less than zero.
        /// </exception>
        public int A
        {
            get
            {
                return this.a;
            }

            set
            {
                if (value < 0) { throw new ArgumentException(Resources.ArgumentExceptionBadVertexIndex); }

                this.a = value;
            }
        }

        /// <summary>
        /// Gets or sets the second point index.
        /// </summary>
        /// <value>The second point index.</value>
        /// <exception cref="System.ArgumentException">
        /// Thrown when <paramref name="value"/> is less than zero.
        /// </exception>
        public int B
        {
            get
            {
                return this.b;
            }

            set
            {
                if (value < 0) { throw new ArgumentException(Resources.ArgumentExceptionBadVertexIndex); }

                this.b = value;
            }
        }

        /// <summary>
        /// Gets or sets the third point index.
        /// </summary>
        /// <value>The third point index.</value>
        /// <exception cref="System.ArgumentException">
        /// Thrown when <paramref name="value"/> is less than zero.
        /// </exception>
        public int C
        {
            get
            {
                return this.c;
            }

            set
            {
                if (value < 0) { throw new ArgumentException(Resources.ArgumentExceptionBadVertexIndex); }

                this.c = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is degenerated.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if degenerated; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsDegenerated
        {
            // Any repeated index makes the triangle degenerated; such a triangle yields fewer than
            // three edges from GetWireframe and GetLineSegments.
            get { return this.a == this.b || this.a == this.c || this.b == this.c; }
        }

        /// <summary>
        /// Checks the equality between two instances of this class without checking type.
        /// </summary>
        /// <param name="a">First instance.</param>
        /// <param name="b">Second instance.</param>
        /// <returns>
        /// <see langword="true"/> if both instances match; otherwise, <see langword="false"/>
        /// </returns>
        public static bool AreEqual(IndexedTriangle a, IndexedTriangle b)
        {
            // The cast to object makes this a reference comparison, so two nulls count as equal
            // without calling Equals.
            if ((object)a == (object)b) { return true; }

            return a != null && a.Equals(b);
        }

        /// <summary>
        /// Only A, B and C are read from the quad, so a fourth vertex is not part of the result.
        /// The offset is added to each index; a negative offset that makes an index fall below zero
        /// throws from the constructor.
        /// </summary>
        public static IndexedTriangle FromIndexedQuad(IndexedQuad face, int indexOffset, out bool isColored)
        {
            if (face == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionBadFace); }

            // A colored face keeps its color by producing a ColoredIndexedTriangle; isColored
            // reports which kind was returned.
            var coloredFace = face as Media.Contracts.IColored;
            if (coloredFace != null)
            {
                isColored = true;
                return new ColoredIndexedTriangle(face.A + indexOffset, face.B + indexOffset, face.C + indexOffset, coloredFace.GetColor());
            }

            isColored = false;
            return new IndexedTriangle(face.A + indexOffset, face.B + indexOffset, face.C + indexOffset);
        }

        /// <summary>
        /// Same as FromIndexedQuad: the offset shifts every index, for example 3, 4, 5 with offset
        /// 10 gives 13, 14, 15.
        /// </summary>
        public static IndexedTriangle FromIndexedTriangle(IndexedTriangle face, int indexOffset, out bool isColored)
        {
            if (face == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionBadFace); }

            var coloredFace = face as Media.Contracts.IColored;
            if (coloredFace != null)
            {
                isColored = true;
                return new ColoredIndexedTriangle(face.A + indexOffset, face.B + indexOffset, face.C + indexOffset, coloredFace.GetColor());
            }

            isColored = false;
            return new IndexedTriangle(face.A + indexOffset, face.B + indexOffset, face.C + indexOffset);
        }

        /// <summary>
        /// insertVertex maps each corner to an index and is called once per corner, always in the
        /// order A, B, C.
        /// </summary>
        public static IndexedTriangle FromTriangle(Shapes.Triangle face, Func<Shapes.Triangle, Contracts.IPoint3, int> insertVertex, out bool isColored)
        {
            if (insertVertex == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionNullDelegate); }
            if (face == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionBadFace); }

            var coloredFace = face as Media.Contracts.IColored;
            if (coloredFace != null)
            {
                isColored = true;
                return new ColoredIndexedTriangle(
                    insertVertex(face, face.A),
                    insertVertex(face, face.B),
                    insertVertex(face, face.C),
                    coloredFace.GetColor());
            }

            // An uncolored face still reports isColored when any of its corners is colored, though
            // the result is a plain IndexedTriangle.
            isColored = face.A is Media.Contracts.IColored || face.B is Media.Contracts.IColored || face.C is Media.Contracts.IColored;
            return new IndexedTriangle(insertVertex(face, face.A), insertVertex(face, face.B), insertVertex(face, face.C));
        }

        /// <summary>
        /// Groups faces into patches that are connected through shared edges, with edge direction
        /// ignored by SymmetricComparer. Null faces are dropped, and each face appears in exactly
        /// one patch.
        /// </summary>
        public static IEnumerable<List<IndexedTriangle>> Join(IEnumerable<IndexedTriangle> faces)
        {
            if (faces == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionNullFaces); }

            var comparer = new IndexedLineSegment.SymmetricComparer();
            var list = faces.WhereNotNull().ToList();
            // Each pass builds one patch and removes its faces from the list, so the loop ends
            // once every face has been placed.
            while (list.Count > 0)
            {
                var patchEdges = new HashSet<IndexedLineSegment>(comparer);
                var patch = new List<IndexedTriangle>();
                for (var i = 0; i < list.Count; ++i)
                {
                    var face = list[i];
                    // An empty edge set seeds the patch with the first remaining face; after that,
                    // a face joins only if it shares an edge with the patch.
                    if (patchEdges.Count == 0 || face.GetWireframe().Any(e => patchEdges.Contains(e)))
                    {
                        patchEdges.AddRange(face.GetWireframe());
                        patch.Add(face);
                        list.RemoveAt(i);
                        // Restarting the scan from the beginning lets faces skipped earlier join
                        // once the patch has grown to reach them. For n faces in one chain this
                        // can rescan the list about n times.
                        i = -1;
                    }
                }

                yield return patch;
            }
        }

        public bool Contains(int index)
        {
            return a == index || b == index || c == index;
        }

        public bool Equals(IndexedTriangle other)
        {
            if (other == null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }

            // Index order matters here, so 0,1,2 and 1,2,0 are not equal; SymmetricComparer
            // ignores order instead.
            return this.a == other.A && this.b == other.B && this.c == other.C;
        }

        public override int GetHashCode()
        {
            // The multipliers make the hash depend on index order, matching Equals. Multiplication
            // binds tighter than XOR, so this is a ^ (17*b) ^ (23*c).
            return this.a.GetHashCode() ^ 17 * this.b.GetHashCode() ^ 23 * this.c.GetHashCode();
        }

        /// <summary>
        /// Gets the the line segments of this instance.
        /// </summary>
        /// <param name="vertices">Collection of vertices associated with this instance.</param>
        /// <returns>
        /// An enumeration of line segments.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when <paramref name="vertices"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// Thrown when an invalid vertice id is used.
        /// </exception>
        public virtual IEnumerable<Shapes.LineSegment> GetLineSegments(IList<Contracts.IPoint3> vertices)
        {
            if (vertices == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionBadVertices); }

            if (a != b)
            {
                yield return new Shapes.LineSegment(vertices[a], vertices[b], Contracts.DimensionKind.XYZ);
            }

            if (b != c)
            {
                yield return new Shapes.LineSegment(vertices[b], vertices[c], Contracts.DimensionKind.XYZ);
            }

            if (c != a)
            {
                yield return new Shapes.LineSegment(vertices[c], vertices[a], Contracts.DimensionKind.XYZ);
            }
        }

        /// <summary>
        /// The edges run a→b, b→c, c→a, skipping any edge whose ends share an index. A colored
        /// triangle passes its color on to each edge.
        /// </summary>
        public IEnumerable<IndexedLineSegment> GetWireframe()
        {
            Media.Color color;
            var coloredFace = this as Media.Contracts.IColored;
            if (coloredFace != null)
            {
                color = coloredFace.GetColor();

                if (a != b)
                {
                    yield return new ColoredIndexedLineSegment(a, b, color);
                }

                if (b != c)
                {
                    yield return new ColoredIndexedLineSegment(b, c, color);
                }

                if (c != a)
                {
                    yield return new ColoredIndexedLineSegment(c, a, color);
                }
            }
            else
            {
                if (a != b)
                {
                    yield return new IndexedLineSegment(a, b);
                }

                if (b != c)
                {
                    yield return new IndexedLineSegment(b, c);
                }

                if (c != a)
                {
                    yield return new IndexedLineSegment(c, a);
                }
            }
        }

        /// <summary>
        /// A comparer between two instances that ignores the order of the indices.
        /// </summary>
        public sealed class SymmetricComparer : IEqualityComparer<IndexedTriangle>
        {
            bool IEqualityComparer<IndexedTriangle>.Equals(IndexedTriangle x, IndexedTriangle y)
            {
                if (ReferenceEquals(x, y)) { return true; }
                if (x == null || y == null) { return false; }

                // This checks only that every index of x occurs in y, so degenerate triangles such
                // as 1,1,2 and 1,2,2 compare equal.
                return (x.A == y.A || x.A == y.B || x.A == y.C) &&
                    (x.B == y.A || x.B == y.B || x.B == y.C) &&
                    (x.C == y.A || x.C == y.B || x.C == y.C);
            }

            int IEqualityComparer<IndexedTriangle>.GetHashCode(IndexedTriangle obj)
            {
                if (obj == null) { throw new ArgumentNullException(Resources.ArgumentNullExceptionCantHashNullObject); }

                // The product ignores order, as Equals does. Any triangle that contains index 0
                // hashes to 0, and large indices can overflow and wrap around without an error.
                return obj.A * obj.B * obj.C;
            }
        }
    }
}
