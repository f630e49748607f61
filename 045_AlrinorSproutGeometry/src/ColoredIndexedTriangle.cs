namespace Alrinor.Sprout.Geometry
{
    using System;

    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Media.Contracts;

    /// <summary>
    /// One colour applies to the whole triangle, so vertex order and colour together make up its
    /// value for equality, hashing and serialisation.
    /// </summary>
    [Serializable]
    public sealed class ColoredIndexedTriangle : IndexedTriangle, IEquatable<ColoredIndexedTriangle>, IColored
    {
        /// <summary>
        /// The short data member name "cr" is the serialised key; renaming it breaks reading of
        /// data written earlier.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "cr")]
        private Color color;

        #region Constructors

        public ColoredIndexedTriangle()
        {
        }

        public ColoredIndexedTriangle(int a, int b, int c, Color color) : base(a, b, c)
        {
            this.Color = color;
        }

        /// <summary>
        /// Initializes a new instance with the provided parameters.
        /// </summary>
        /// <param name="indexedTriangle"><see cref="IndexedTriangle"/></param>
        public ColoredIndexedTriangle(ColoredIndexedTriangle indexedTriangle) : base(indexedTriangle)
        {
            // The base constructor has already run with the argument by this point, so this check
            // only guards the colour copy.
            if (indexedTriangle == null)
            {
                throw new ArgumentNullException(nameof(indexedTriangle));
            }

            this.Color = indexedTriangle.Color;
        }

        #endregion

        #region Public Properties

        public Color Color
        {
            get { return this.color; }

            set { this.color = value; }
        }

        /// <summary>
        /// The triangle reports a single colour, which is why both GetColor overloads return the
        /// same value regardless of the vertex asked for.
        /// </summary>
        int IColored.ColorCount
        {
            get { return 1; }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Compares equality of a and b.
        /// </summary>
        /// <param name="a">First item</param>
        /// <param name="b">Second item</param>
        /// <returns><see langword="true"/> if a is equal to b otherwise <see langword="false"/></returns>
        public static bool AreEqual(ColoredIndexedTriangle a, ColoredIndexedTriangle b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // Reaching here means the two are not the same reference, so a null a gives false, and
            // a null b is handled inside Equals.
            return a != null && a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><see langword="true"/> if the specified object is equal to the current object otherwise, <see langword="false"/></returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ColoredIndexedTriangle);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified <see cref="ColoredIndexedTriangle"/> is equal to another.
        /// </summary>
        /// <param name="other"><see cref="ColoredIndexedTriangle"/></param>
        /// <returns><see langword="true"/> if the specified <see cref="ColoredIndexedTriangle"/> is equal to another otherwise, <see langword="false"/></returns>
        public bool Equals(ColoredIndexedTriangle other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Index equality is left to the base type; the colour is compared only once the
            // indices match.
            if (base.Equals(other))
            {
                return this.Color.Equals(other.Color);
            }

            return false;
        }

        /// <summary>
        /// Gets the hash code of the current object.
        /// </summary>
        /// <returns>A hash code for this instance appropriate for use in hashing structure</returns>
        public override int GetHashCode()
        {
            // This must combine the same parts Equals compares, so equal triangles always hash
            // alike.
            return base.GetHashCode() ^ this.Color.GetHashCode();
        }

        /// <summary>
        /// Gets the line segments of this triangle.
        /// </summary>
        /// <param name="vertices">The vertices collection</param>
        /// <returns>A set of <see cref="LineSegment"/>.</returns>
        public override System.Collections.Generic.IEnumerable<LineSegment> GetLineSegments(System.Collections.Generic.IList<IPoint3> vertices)
        {
            // This check runs only when enumeration starts, not when the method is called, because
            // the method is an iterator.
            if (vertices == null)
            {
                throw new ArgumentNullException(nameof(vertices));
            }

            // Edges run A to B, B to C and C to A, closing the loop, and each edge carries the
            // triangle's colour; an index outside the vertex list throws during enumeration.
            yield return new ColoredLineSegment(vertices[this.A], vertices[this.B], this.Color, DimensionKind.XYZ);

            yield return new ColoredLineSegment(vertices[this.B], vertices[this.C], this.Color, DimensionKind.XYZ);

            yield return new ColoredLineSegment(vertices[this.C], vertices[this.A], this.Color, DimensionKind.XYZ);
        }

        /// <summary>
        /// Gets the color of the object
        /// </summary>
        /// <returns><see cref="Color"/></returns>
        Color IColored.GetColor()
        {
            return this.Color;
        }

        /// <summary>
        /// Gets the color of the object
        /// </summary>
        /// <param name="vertex">The vertex</param>
        /// <returns><see cref="Color"/></returns>
        Color IColored.GetColor(int vertex)
        {
            return this.Color;
        }

        #endregion
    }
}
