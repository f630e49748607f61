using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Media.Contracts;

namespace Alrinor.Sprout.Media.Styles
{
    /// <summary>
    /// The IShapeStyle implementation.
    /// </summary>
    [Serializable]
    public sealed class ShapeStyle : IShapeStyle, IEquatable<IShapeStyle>, IEquatable<ShapeStyle>
    {
        // ReSharper disable InconsistentNaming

        /// <summary>
        /// The shading color.
        /// </summary>
        [DataMember(Name = "sc")]
        private Color shadingColor;

        /// <summary>
        /// The shading pattern.
        /// </summary>
        [DataMember(Name = "sp")]
        private ShadingPattern shadingPattern;

        /// <summary>
        /// The stroke color.
        /// </summary>
        [DataMember(Name = "lc")]
        private Color strokeColor;

        /// <summary>
        /// The pattern of the outline.
        /// </summary>
        [DataMember(Name = "lp")]
        private int strokePattern;

        /// <summary>
        /// The stroke thickness.
        /// </summary>
        [DataMember(Name = "lt")]
        private int strokeThickness;

        /// <summary>
        /// The tile texture.
        /// </summary>
        [NonSerialized]
        private object texture;

        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeStyle"/> class.
        /// </summary>
        public ShapeStyle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeStyle"/> class. A Copy constructor
        /// for <see cref="IShapeStyle"/> object.
        /// </summary>
        /// <param name="other"><see cref="IShapeStyle"/> object to copy from.</param>
        public ShapeStyle(IShapeStyle other)
        {
            // A null source is rejected before any field is assigned.
            if (other == null)
                throw new ArgumentNullException("other");

            this.shadingColor = other.ShadingColor;
            this.shadingPattern = other.ShadingPattern;
            this.strokeColor = other.StrokeColor;
            this.strokePattern = other.StrokePattern;
            this.strokeThickness = other.StrokeThickness;
            // The texture reference is shared with the source rather than duplicated, so both
            // styles point at the same texture object.
            this.texture = other.Texture;
        }

        /// <summary>
        /// Gets or sets the shading color.
        /// </summary>
        public Color ShadingColor
        {
            get
            {
                return this.shadingColor;
            }

            set
            {
                this.shadingColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern of the shading. This is the pattern used with the fill color
        /// to paint the fill of the shape.
        /// </summary>
        public ShadingPattern ShadingPattern
        {
            get
            {
                return this.shadingPattern;
            }

            set
            {
                this.shadingPattern = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the shape stroke you use to paint a shape.
        /// </summary>
        public Color StrokeColor
        {
            get
            {
                return this.strokeColor;
            }

            set
            {
                this.strokeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern of the stroke. This is the pattern used with the stroke color
        /// to paint the outline of the shape.
        /// </summary>
        public int StrokePattern
        {
            get
            {
                return this.strokePattern;
            }

            set
            {
                // Values of 0xFFFF and above are stored as 0. For example, 0xFFFF becomes 0 while
                // 0xFFFE is kept. Negative values pass through unchanged.
                this.strokePattern = value >= 0xFFFF ? 0 : value;
            }
        }

        /// <summary>
        /// Gets or sets the outlines pen thickness to use when you paint a shape.
        /// </summary>
        public int StrokeThickness
        {
            get
            {
                return this.strokeThickness;
            }

            set
            {
                this.strokeThickness = value;
            }
        }

        /// <summary>
        /// Gets or sets the bitmap image to paint the shape with.
        /// </summary>
        public object Texture
        {
            get
            {
                return this.texture;
            }

            set
            {
                this.texture = value;
            }
        }

        /// <summary>
        /// Checks whether two shapes are equal.
        /// </summary>
        /// <param name="a">The first <see cref="IShapeStyle"/> to compare.</param>
        /// <param name="b">The second <see cref="IShapeStyle"/> to compare with.</param>
        /// <returns>True if both shape styles are equal.</returns>
        public static bool AreEqual(IShapeStyle a, IShapeStyle b)
        {
            // The same reference, including two nulls, counts as equal before any property is
            // read.
            if (ReferenceEquals(a, b))
                return true;

            // Exactly one null is unequal, which also guards the property reads below.
            if (a == null || b == null)
                return false;

            if (a.StrokeColor != b.StrokeColor)
                return false;

            // Both sides have passed through the setter, so a pattern of 0xFFFF or more has
            // already become 0 and compares equal to 0.
            if (a.StrokePattern != b.StrokePattern)
                return false;

            if (a.StrokeThickness != b.StrokeThickness)
                return false;

            if (a.ShadingColor != b.ShadingColor)
                return false;

            if (a.ShadingPattern != b.ShadingPattern)
                return false;

            // Static object.Equals treats two null textures as equal. Otherwise it uses the
            // texture's own Equals, which for types that do not override it means reference
            // identity.
            if (!Equals(a.Texture, b.Texture))
                return false;

            return true;
        }

        /// <summary>
        /// Calculates an equals on the target object.
        /// </summary>
        /// <param name="other">Opposing object to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public bool Equals(IShapeStyle other)
        {
            return AreEqual(this, other);
        }

        /// <summary>
        /// Calculates an equals on the target object.
        /// </summary>
        /// <param name="other">Opposing object to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public bool Equals(ShapeStyle other)
        {
            // The cast sends every overload through AreEqual, so all three Equals methods agree.
            return Equals(other as IShapeStyle);
        }

        /// <summary>
        /// Calculates an equals on the target object.
        /// </summary>
        /// <param name="obj">Opposing object to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // Objects that do not implement IShapeStyle become null here and compare as unequal.
            return Equals(obj as IShapeStyle);
        }

        /// <summary>
        /// Calculates a hash code.
        /// </summary>
        /// <returns>Generated hash code.</returns>
        public override int GetHashCode()
        {
            // Each field is folded in with multiply-by-31 and XOR. Without a checked context the
            // multiplication wraps on overflow instead of throwing.
            var h = StrokeColor.GetHashCode();
            h = (h * 31) ^ StrokePattern.GetHashCode();
            h = (h * 31) ^ StrokeThickness.GetHashCode();
            // ShadingPattern is not hashed. This keeps equal styles hashing equally, but styles
            // that differ only by pattern collide.
            h = (h * 31) ^ ShadingColor.GetHashCode();
            // The texture is NonSerialized, so after deserialization it is null and contributes
            // nothing to the hash. Equality with the pre-serialization style is lost whenever a
            // texture was set.
            if (Texture != null)
                h = (h * 31) ^ Texture.GetHashCode();
            return h;
        }
    }
}
