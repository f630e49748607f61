/*
 * Gives a triangle one color, which is used for equality, hashing, the IColored queries and the
 * edges it breaks into. The parameterless constructor leaves the color at its default until the
 * Color property assigns it.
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
    public class ColoredTriangle : Triangle, IEquatable<ColoredTriangle>, IColored
    {
        /// <summary>
        /// The color is serialized under the name "o", the same name the colored segment and quad
        /// use for their color.
        /// </summary>
        [DataMember(Name = "o")]
        private Color color;

        public ColoredTriangle(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
        }

        public ColoredTriangle(IPoint3 a, IPoint3 b, IPoint3 c, Color color, DimensionKind dimension = DimensionKind.XYZ)
            : base(a, b, c, dimension)
        {
            this.color = color;
        }

        public Color Color
        {
            get => color;
            set => color = value;
        }

        int IColored.ColorCount => 1;

        public static bool AreEqual(ColoredTriangle a, ColoredTriangle b)
        {
            if (a == b)
                return true;
            if (a == null)
                return false;
            return a.Equals(b);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ColoredTriangle);
        }

        public override bool Equals(IShape other)
        {
            return Equals(other as ColoredTriangle);
        }

        public bool Equals(ColoredTriangle other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // The base geometry and the color must both match. A plain Triangle never equals a
            // ColoredTriangle, because Equals(object) and Equals(IShape) cast with as and pass the
            // resulting null to this method.
            return base.Equals(other) && color.Equals(other.Color);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ color.GetHashCode();
        }

        /// <summary>
        /// Always yields exactly three edges, A-B, B-C and C-A, with no visibility check. Each edge
        /// takes this triangle's color as it stands when the sequence is enumerated.
        /// </summary>
        public override IEnumerable<LineSegment> GetLineSegments()
        {
            yield return new ColoredLineSegment(A, B, color);
            yield return new ColoredLineSegment(B, C, color);
            yield return new ColoredLineSegment(C, A, color);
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
