#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

#endregion

namespace Alrinor.Sprout.Geometry
{

    
    /// <summary>
    /// Represents an indexed quad with color information.
    /// </summary>
    [Serializable]
    public sealed class ColoredIndexedQuad : IndexedQuad, IEquatable<ColoredIndexedQuad>, IColored
    {
        #region  Fields
        /// <summary>
        /// The color of this quad.
        /// </summary>
        [DataMember(Name = "cr")]
        private Color color;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredIndexedQuad"/> class.
        /// </summary>
        public ColoredIndexedQuad()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredIndexedQuad"/> class.
        /// </summary>
        /// <param name="a">Index of the first vertex.</param>
        /// <param name="b">Index of the second vertex.</param>
        /// <param name="c">Index of the third vertex.</param>
        /// <param name="color">    The color.</param>
        public ColoredIndexedQuad(int a, int b, int c, Color color)
            : base(a, b, c)
        {
            // Three indices build a triangle; GetLineSegments then closes it with a C to A edge.
            this.Color = color;
        }

        public ColoredIndexedQuad(int a, int b, int c, int d, Color color) : base(a, b, c, d)
        {
            this.Color = color;
        }

        public ColoredIndexedQuad(int a, int b, int c, int d, byte visibility, Color color) : base(a, b, c, d, visibility)
        {
            this.Color = color;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredIndexedQuad"/> class.
        /// </summary>
        /// <param name="indexedQuad">The indexed quad.</param>
        public ColoredIndexedQuad(ColoredIndexedQuad indexedQuad) : base(indexedQuad)
        {
            if (indexedQuad == null)
                throw new ArgumentNullException("indexedQuad");

            this.Color = indexedQuad.Color;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
            }
        }
        int IColored.ColorCount
        {
            get
            {
                // One color covers the whole quad, so both GetColor overloads return the same
                // value.
                return 1; // Per quad coloring
            }
        }
        #endregion
        #region Public Methods and Operators



        /// <summary>
        /// Determines whether the specified object instances are considered equal.
        /// </summary>
        /// <param name="a"> The first object to compare. </param>
        /// <param name="b"> The second object to compare. </param>
        /// <returns>
        /// <c>true</c> if the objects are considered equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(ColoredIndexedQuad a, ColoredIndexedQuad b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (a == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Object"/> object.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="Object"/> to compare with the current <see cref="Object"/> object.
        /// </param>
        /// <returns>
        /// True if the specified <see cref="Object"/> is equal to the current <see cref="Object"/> object;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var m = obj as ColoredIndexedQuad;
            return this.Equals(m);
        }

        public bool Equals(ColoredIndexedQuad other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Equal only when the base indices match and the colors match as well.
            if (base.Equals(other)) return Color.Equals(other.Color);

            return false;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Combines the base hash with the color so quads that differ only in color tend to
            // hash differently.
            return base.GetHashCode() ^ Color.GetHashCode();
        }

        public override IEnumerable<LineSegment> GetLineSegments(IList<IPoint3> vertices)
        {
            // As an iterator, this check runs on first enumeration, not when the method is called.
            if (vertices == null)
                throw new ArgumentNullException("vertices");

            // Edges are numbered in vertex order: 0 is A to B, 1 is B to C, 2 is C to D (or C to
            // A), and 3 is D to A.
            if (IsEdgeVisible(0))
            {
                yield return new ColoredLineSegment(vertices[A], vertices[B], Color, DimensionKind.XYZ);
            }
            if (IsEdgeVisible(1))
            {
                yield return new ColoredLineSegment(vertices[B], vertices[C], Color, DimensionKind.XYZ);
            }

            // A negative D marks a triangle, so edge 2 closes back to A and edge 3 is never
            // emitted.
            if (D >= 0)
            {
                if (IsEdgeVisible(2))
                {
                    yield return new ColoredLineSegment(vertices[C], vertices[D], Color, DimensionKind.XYZ);
                }
                if (IsEdgeVisible(3))
                {
                    yield return new ColoredLineSegment(vertices[D], vertices[A], Color, DimensionKind.XYZ);
                }
            }
            else
            {
                if (IsEdgeVisible(2))
                {
                    yield return new ColoredLineSegment(vertices[C], vertices[A], Color, DimensionKind.XYZ);
                }
            }
        }
        #endregion

        #region Explicit Interface Methods
        Color IColored.GetColor()
        {
            return this.Color;
        }

        Color IColored.GetColor(int vertex)
        {
            // The vertex argument is ignored because the coloring is per quad.
            return this.Color;
        }

        #endregion


    }
}
