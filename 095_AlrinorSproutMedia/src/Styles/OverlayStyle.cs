using System;
using System.Runtime.Serialization;
using System.Windows.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Media.Styles
{
    /// <summary>
    /// This overlay style class holds the brush color, font and offset settings used to draw an overlay.
    /// </summary>
    [Serializable]
    public sealed class OverlayStyle : IOverlayStyle, IEquatable<IOverlayStyle>, IEquatable<OverlayStyle>
    {
        // ReSharper disable InconsistentNaming
        [DataMember(Name = "bc")]
        private Color brushColor;

        [DataMember(Name = "ff")]
        private string fontFamily;

        [DataMember(Name = "fs")]
        private int fontSize;

        [DataMember(Name = "ox")]
        private double offsetX;

        [DataMember(Name = "oy")]
        private double offsetY;

        [DataMember(Name = "r2l")]
        private bool rightToLeft;

        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Initializes a new instance of the OverlayStyle class.
        /// </summary>
        public OverlayStyle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OverlayStyle class.
        /// </summary>
        /// <param name="other"><code>IOverlayStyle</code> to copy data from.</param>
        public OverlayStyle(IOverlayStyle other)
        {
            // A null source is rejected up front, so the copy never produces a half-filled style.
            if (other == null)
                throw new ArgumentNullException("other");

            // The copy reads only through the interface, so any IOverlayStyle implementation can
            // be the source and no reference to it is kept.
            this.brushColor = other.BrushColor;
            this.fontFamily = other.FontFamily;
            this.fontSize = other.FontSize;
            this.offsetX = other.OffsetX;
            this.offsetY = other.OffsetY;
            this.rightToLeft = other.RightToLeft;
        }

        /// <summary>
        /// Gets or sets the color the brush should use.
        /// </summary>
        public Color BrushColor
        {
            get
            {
                return this.brushColor;
            }

            set
            {
                this.brushColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        public string FontFamily
        {
            get
            {
                return this.fontFamily;
            }

            set
            {
                fontFamily = value;
            }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public int FontSize
        {
            get
            {
                return this.fontSize;
            }

            set
            {
                this.fontSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal offset.
        /// </summary>
        public double OffsetX
        {
            get
            {
                return this.offsetX;
            }

            set
            {
                this.offsetX = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical offset.
        /// </summary>
        public double OffsetY
        {
            get
            {
                return this.offsetY;
            }

            set
            {
                this.offsetY = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether text is written right to left.
        /// </summary>
        public bool RightToLeft
        {
            get
            {
                return this.rightToLeft;
            }

            set
            {
                this.rightToLeft = value;
            }
        }

        /// <summary>
        /// Checks if the two objects are equal.
        /// </summary>
        /// <param name="a">First style to check.</param>
        /// <param name="b">Second style to check.</param>
        /// <returns>True if both objects are logically equal.</returns>
        public static bool AreEqual(IOverlayStyle a, IOverlayStyle b)
        {
            // The same reference, including two nulls, counts as equal before any property is
            // read.
            if (ReferenceEquals(a, b))
                return true;

            // Exactly one null is unequal, which also guards the property reads below.
            if (a == null || b == null)
                return false;

            // The cheap value-type comparisons come first, so most mismatches return before the
            // string and floating-point checks.
            if (a.BrushColor != b.BrushColor)
                return false;

            if (a.RightToLeft != b.RightToLeft)
                return false;

            if (a.FontSize != b.FontSize)
                return false;

            // An ordinal comparison in which two null font families count as equal and null
            // against any text counts as unequal.
            if (!string.Equals(a.FontFamily, b.FontFamily))
                return false;

            // Offsets are compared through MathPrecision.AlmostEqualNaNAware rather than with ==,
            // so the two offset checks may accept values that differ by a small amount.
            if (!MathPrecision.AlmostEqualNaNAware(a.OffsetX, b.OffsetX))
                return false;

            if (!MathPrecision.AlmostEqualNaNAware(a.OffsetY, b.OffsetY))
                return false;

            return true;
        }

        /// <summary>
        /// Calculates an equals on the target object.
        /// </summary>
        /// <param name="other">Opposing object to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public bool Equals(IOverlayStyle other)
        {
            return AreEqual(this, other);
        }

        /// <summary>
        /// Calculates an equals on the target object.
        /// </summary>
        /// <param name="other">Opposing object to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public bool Equals(OverlayStyle other)
        {
            // The cast routes every overload into AreEqual, so all three Equals methods stay in
            // agreement.
            return Equals(other as IOverlayStyle);
        }

        /// <summary>
        /// Calculates an equals on the target object.
        /// </summary>
        /// <param name="obj">Opposing object to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // Objects that do not implement IOverlayStyle become null here and compare as unequal.
            return Equals(obj as IOverlayStyle);
        }

        /// <summary>
        /// Calculates a hash code.
        /// </summary>
        /// <returns>Generated hash code.</returns>
        public override int GetHashCode()
        {
            // Each field is folded in by multiplying by 31 and XOR-ing. Without a checked context
            // the multiplication wraps on overflow instead of throwing.
            var h = BrushColor.GetHashCode();

            h = (h * 31) ^ RightToLeft.GetHashCode();
            // A null font family contributes nothing, so a style without a font family still
            // hashes without throwing.
            if (FontFamily != null)
                h = (h * 31) ^ FontFamily.GetHashCode();
            h = (h * 31) ^ FontSize.GetHashCode();
            // The offsets are left out because Equals compares them with a tolerance, and styles
            // that compare equal must hash the same.
            return h;
        }
    }
}
