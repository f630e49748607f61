/*
 * Gives a quad one color and passes that color on to every ColoredLineSegment edge and
 * ColoredTriangle face it yields. A quad whose D corner is null is treated as the triangle A, B,
 * C. The base class's edge and face visibility checks decide which pieces are emitted. Equality
 * and hashing combine the base geometry with the color, and the IColored members report that one
 * color for every vertex.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    public class ColoredQuad : Quad, IEquatable<ColoredQuad>, IColored
    {
        [DataMember(Name = "o")]
        private Color color;

        public ColoredQuad(DimensionKind dimension = DimensionKind.XYZ) : base(dimension)
        {
        }

        public ColoredQuad(IPoint3 a, IPoint3 b, IPoint3 c, IPoint3 d, Color color,
            DimensionKind dimension = DimensionKind.XYZ) : base(a, b, c, d, 0x3F, dimension)
        {
            this.color = color;
        }

        public ColoredQuad(IPoint3 a, IPoint3 b, IPoint3 c, IPoint3 d, byte visibility, Color color,
            DimensionKind dimension = DimensionKind.XYZ) : base(a, b, c, d, visibility, dimension)
        {
            this.color = color;
        }

        public Color Color
        {
            get => color;
            set => color = value;
        }

        int IColored.ColorCount => 1;

        public static bool AreEqual(ColoredQuad a, ColoredQuad b)
        {
            if (a == b)
                return true;
            if (a == null)
                return false;
            return a.Equals(b);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ColoredQuad);
        }

        public override bool Equals(IShape other)
        {
            return Equals(other as ColoredQuad);
        }

        public bool Equals(ColoredQuad other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            return base.Equals(other) && color.Equals(other.Color);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ color.GetHashCode();
        }

        /// <summary>
        /// The sequence is built lazily with yield, so the color and the corners are read when the
        /// sequence is enumerated, not when this method is called. With every edge visible, a full
        /// quad gives four segments: A-B, B-C, C-D and D-A. When D is null, edge 2 closes back as
        /// C-A and edge 3 is never checked, which gives at most three segments.
        /// </summary>
        public override IEnumerable<LineSegment> GetLineSegments()
        {
            if (IsEdgeVisible(0))
                yield return new ColoredLineSegment(A, B, color);
            if (IsEdgeVisible(1))
                yield return new ColoredLineSegment(B, C, color);
            if (D != null)
            {
                if (IsEdgeVisible(2))
                    yield return new ColoredLineSegment(C, D, color);
                if (IsEdgeVisible(3))
                    yield return new ColoredLineSegment(D, A, color);
            }
            else
            {
                if (IsEdgeVisible(2))
                    yield return new ColoredLineSegment(C, A, color);
            }
        }

        /// <summary>
        /// The quad is split along the diagonal A-C. Face 0 is A, B, C, and face 1 is A, C, D,
        /// which is emitted only when D exists, so a quad with three corners yields at most one
        /// triangle.
        /// </summary>
        public override IEnumerable<Triangle> GetTriangles()
        {
            if (IsFaceVisible(0))
                yield return new ColoredTriangle(A, B, C, color);
            if (D != null && IsFaceVisible(1))
                yield return new ColoredTriangle(A, C, D, color);
        }

        Color IColored.GetColor()
        {
            return Color;
        }

        Color IColored.GetColor(int vertex)
        {
            return Color;
        }
    }
}
