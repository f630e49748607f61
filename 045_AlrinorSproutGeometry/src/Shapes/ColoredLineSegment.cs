/*
 * Adds one color to a line segment, so that equality, hashing and the IColored queries weigh the
 * color together with the geometry the base class compares. Constructors either take the color at
 * once or leave it at its default until the Color property sets it. The Vector3D overloads wrap
 * each endpoint in a new Point3 before passing it on.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Geometry.Shapes
{
    [Serializable]
    public class ColoredLineSegment : LineSegment, IEquatable<ColoredLineSegment>, IColored
    {
        /// <summary>
        /// DataMember gives this field the short serialized name "o", so renaming the attribute
        /// value changes the stored form.
        /// </summary>
        [DataMember(Name = "o")]
        private Color color;

        public ColoredLineSegment(DimensionKind dimension = DimensionKind.XYZ)
            : base(dimension)
        {
        }

        public ColoredLineSegment(IPoint3 start, IPoint3 end, DimensionKind dimension = DimensionKind.XYZ)
            : base(start, end, dimension)
        {
        }

        public ColoredLineSegment(Vector3D start, Vector3D end, DimensionKind dimension = DimensionKind.XYZ)
            : base(new Point3(start), new Point3(end), dimension)
        {
        }

        public ColoredLineSegment(IPoint3 start, IPoint3 end, Color color, DimensionKind dimension = DimensionKind.XYZ)
            : base(start, end, dimension)
        {
            this.color = color;
        }

        public ColoredLineSegment(Vector3D start, Vector3D end, Color color,
            DimensionKind dimension = DimensionKind.XYZ)
            : base(new Point3(start), new Point3(end), dimension)
        {
            this.color = color;
        }

        public Color Color
        {
            get => color;
            set => color = value;
        }

        int IColored.ColorCount => 1;

        /// <summary>
        /// Two nulls pass the == check. A null first argument then gives false. Otherwise the typed
        /// Equals decides, and it also returns false for a null second argument.
        /// </summary>
        public static bool AreEqual(ColoredLineSegment a, ColoredLineSegment b)
        {
            if (a == b)
                return true;
            if (a == null)
                return false;
            return a.Equals(b);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ColoredLineSegment);
        }

        public override bool Equals(IShape other)
        {
            return Equals(other as ColoredLineSegment);
        }

        public bool Equals(ColoredLineSegment other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // The base geometry and the color must both match, so two identical segments in
            // different colors compare unequal.
            return base.Equals(other) && color.Equals(other.Color);
        }

        public override int GetHashCode()
        {
            // XOR keeps hashes consistent with Equals, because equal segments have equal base
            // hashes and equal colors.
            return base.GetHashCode() ^ color.GetHashCode();
        }

        Color IColored.GetColor()
        {
            return Color;
        }

        /// <summary>
        /// The vertex index is ignored, so any index, in range or not, returns the single color.
        /// </summary>
        Color IColored.GetColor(int vertex)
        {
            return Color;
        }
    }
}
