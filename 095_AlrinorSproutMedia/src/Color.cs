using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Globalization;

namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// Represents a 32-bit color object that is composed of RGBA parts with values
    /// started from 0 to 255 for each.
    /// </summary>
    [Serializable]
    public partial struct Color : IEquatable<Color>
    {
        /// <summary>
        /// Gets or sets the ARGB component value of the <see cref="Color"/>.
        /// </summary>
        [DataMember(Name = "c")]
        private UInt32 argb;

        /// <summary>
        /// Alpha is 255 for every named colour except ByBlock, ByLayer and Transparent. Because
        /// equality compares all 32 bits, alpha alone keeps those markers apart from ordinary
        /// colours.
        /// </summary>
        private static readonly Color black = Color.FromArgb(255, 0, 0, 0);
        private static readonly Color blue = Color.FromArgb(255, 0, 0, 255);
        private static readonly Color brown = Color.FromArgb(255, 165, 42, 42);
        /// <summary>
        /// Alpha 254 is the only thing that separates ByBlock from Black under equality. Changing
        /// it to 255 would make ByBlock == Black true.
        /// </summary>
        private static readonly Color byBlock = Color.FromArgb(254, 0, 0, 0);
        /// <summary>
        /// Alpha 254 is the only thing that separates ByLayer from White under equality. Changing
        /// it to 255 would make ByLayer == White true.
        /// </summary>
        private static readonly Color byLayer = Color.FromArgb(254, 255, 255, 255);
        private static readonly Color cyan = Color.FromArgb(255, 0, 255, 255);
        private static readonly Color darkGray = Color.FromArgb(255, 169, 169, 169);
        private static readonly Color darkGreen = Color.FromArgb(255, 0, 100, 0);
        private static readonly Color deepSkyBlue = Color.FromArgb(255, 0, 191, 255);
        private static readonly Color eerieBlack = Color.FromArgb(255, 27, 27, 27);
        private static readonly Color gold = Color.FromArgb(255, 255, 215, 0);
        private static readonly Color gray = Color.FromArgb(255, 128, 128, 128);
        private static readonly Color green = Color.FromArgb(255, 0, 128, 0);
        private static readonly Color lightBlue = Color.FromArgb(255, 173, 216, 230);
        private static readonly Color lightCoral = Color.FromArgb(255, 240, 128, 128);
        private static readonly Color lightGray = Color.FromArgb(255, 211, 211, 211);
        private static readonly Color lightGreen = Color.FromArgb(255, 144, 238, 144);
        private static readonly Color lime = Color.FromArgb(255, 0, 255, 0);
        private static readonly Color magenta = Color.FromArgb(255, 255, 0, 255);
        private static readonly Color maroon = Color.FromArgb(255, 128, 0, 0);
        private static readonly Color navy = Color.FromArgb(255, 0, 0, 128);
        private static readonly Color olive = Color.FromArgb(255, 128, 128, 0);
        private static readonly Color orange = Color.FromArgb(255, 255, 165, 0);
        private static readonly Color pink = Color.FromArgb(255, 255, 192, 203);
        private static readonly Color purple = Color.FromArgb(255, 128, 0, 128);
        private static readonly Color red = Color.FromArgb(255, 255, 0, 0);
        private static readonly Color silver = Color.FromArgb(255, 192, 192, 192);
        private static readonly Color teal = Color.FromArgb(255, 0, 128, 128);
        /// <summary>
        /// All four parts are zero, so this equals default(Color) and a freshly constructed new
        /// Color().
        /// </summary>
        private static readonly Color transparent = Color.FromArgb(0, 0, 0, 0);
        private static readonly Color white = Color.FromArgb(255, 255, 255, 255);
        private static readonly Color yellow = Color.FromArgb(255, 255, 255, 0);

        /// <summary>
        /// The word is stored exactly as given, with no reordering. The accessors below fix its
        /// layout: red in bits 0-7, green in 8-15, blue in 16-23 and alpha in 24-31.
        /// </summary>
        private Color(UInt32 argb)
        {
            this.argb = argb;
        }

        /// <summary>
        /// Gets the Black <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Black { get { return black; } }

        /// <summary>
        /// Gets the Blue <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Blue { get { return blue; } }

        /// <summary>
        /// Gets the Brown <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Brown { get { return brown; } }

        /// <summary>
        /// Gets the By Block <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color ByBlock { get { return byBlock; } }

        /// <summary>
        /// Gets the By Layer <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color ByLayer { get { return byLayer; } }

        /// <summary>
        /// Gets the Cyan <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Cyan { get { return cyan; } }

        /// <summary>
        /// Gets the Dark Gray <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color DarkGray { get { return darkGray; } }

        /// <summary>
        /// Gets the Dark Green <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color DarkGreen { get { return darkGreen; } }

        /// <summary>
        /// Gets the Deep Sky Blue <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color DeepSkyBlue { get { return deepSkyBlue; } }

        /// <summary>
        /// Gets the Eerie Black <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color EerieBlack { get { return eerieBlack; } }

        /// <summary>
        /// Gets the Gold <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Gold { get { return gold; } }

        /// <summary>
        /// Gets the Gray <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Gray { get { return gray; } }

        /// <summary>
        /// Gets the Green <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Green { get { return green; } }

        /// <summary>
        /// Gets the Light Blue <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color LightBlue { get { return lightBlue; } }

        /// <summary>
        /// Gets the Light Coral <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color LightCoral { get { return lightCoral; } }

        /// <summary>
        /// Gets the Light Gray <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color LightGray { get { return lightGray; } }

        /// <summary>
        /// Gets the Light Green <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color LightGreen { get { return lightGreen; } }

        /// <summary>
        /// Gets the Lime <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Lime { get { return lime; } }

        /// <summary>
        /// Gets the Magenta <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Magenta { get { return magenta; } }

        /// <summary>
        /// Gets the Maroon <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Maroon { get { return maroon; } }

        /// <summary>
        /// Gets the Navy <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Navy { get { return navy; } }

        /// <summary>
        /// Gets the Olive <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Olive { get { return olive; } }

        /// <summary>
        /// Gets the Orange <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Orange { get { return orange; } }

        /// <summary>
        /// Gets the Pink <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Pink { get { return pink; } }

        /// <summary>
        /// Gets the Purple <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Purple { get { return purple; } }

        /// <summary>
        /// Gets the Red <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Red { get { return red; } }

        /// <summary>
        /// Gets the Silver <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Silver { get { return silver; } }

        /// <summary>
        /// Gets the Teal <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Teal { get { return teal; } }

        /// <summary>
        /// Gets the Transparent <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Transparent { get { return transparent; } }

        /// <summary>
        /// Gets the White <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color White { get { return white; } }

        /// <summary>
        /// Gets the Yellow <see cref="Color"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static Color Yellow { get { return yellow; } }

        /// <summary>
        /// Gets or sets the alpha (opacity) component value of the
        /// <see cref="Color"/>.
        /// </summary>
        public byte A
        {
            // Alpha occupies the top byte. The setter masks it out before or-ing the new value, so
            // the other three parts are untouched.
            get { return (byte)(this.argb >> 24); }
            set { this.argb = (this.argb & 0x00ffffff) | ((uint)value << 24); }
        }

        /// <summary>
        /// Gets or sets the blue component value of the <see cref="Color"/>.
        /// </summary>
        public byte B
        {
            // Blue sits in bits 16-23, above green, not in the low byte.
            get { return (byte)(this.argb >> 16); }
            set { this.argb = (this.argb & 0xff00ffff) | ((uint)value << 16); }
        }

        /// <summary>
        /// Gets or sets the green component value of the <see cref="Color"/>.
        /// </summary>
        public byte G
        {
            // Green sits in bits 8-15.
            get { return (byte)(this.argb >> 8); }
            set { this.argb = (this.argb & 0xffff00ff) | ((uint)value << 8); }
        }

        /// <summary>
        /// Gets or sets the red component value of the <see cref="Color"/>.
        /// </summary>
        public byte R
        {
            // Red sits in the low byte. The byte cast drops the upper 24 bits.
            get { return (byte)this.argb; }
            // No shift is needed here because red is bits 0-7. The widened byte can only touch
            // those bits.
            set { this.argb = (this.argb & 0xffffff00) | value; }
        }

        /// <summary>
        /// Determines whether the specified the <see cref="Color"/>s are equal.
        /// </summary>
        /// <param name="left">First <see cref="Color"/> to compare.</param>
        /// <param name="right">Second <see cref="Color"/> to compare.</param>
        /// <returns>True if the objects are equal; false otherwise</returns>
        public static bool operator ==(Color left, Color right)
        {
            // Equality is a plain 32-bit comparison, so two colours differing only in alpha are
            // not equal.
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the specified the <see cref="Color"/>s are not equal.
        /// </summary>
        /// <param name="left">First <see cref="Color"/> to compare.</param>
        /// <param name="right">Second <see cref="Color"/> to compare.</param>
        /// <returns>True if the objects are not equal; false otherwise</returns>
        public static bool operator !=(Color left, Color right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }

        /// <summary>
        /// Creates a new <see cref="Color"/> using ABGR (alpha, blue, green, red)
        /// values.
        /// </summary>
        /// <param name="abgr">Color ABGR (alpha, blue, green, red) values.</param>
        /// <returns>Color created from ABGR (alpha, blue, green, red) values.</returns>
        [CLSCompliant(false)]
        public static Color FromAbgr(UInt32 abgr)
        {
            // This reads the argument with red in bits 16-23 and blue in the low byte. That is the
            // reverse of the stored word. For example, 0xFF112233 gives A=0xFF, R=0x11, G=0x22,
            // B=0x33, and the stored word becomes 0xFF332211.
            Color rv = new Color();
            // Each part is set through its property, so the argument's byte order can differ from
            // the stored order.
            rv.A = (byte)(abgr >> 24);
            rv.B = (byte)abgr;
            rv.G = (byte)(abgr >> 8);
            rv.R = (byte)(abgr >> 16);
            return rv;
        }

        /// <summary>
        /// Creates a new <see cref="Color"/> using RGB (red, green, blue) and
        /// alpha component values.
        /// </summary>
        /// <param name="r">Red component value for this <see cref="Color"/>.</param>
        /// <param name="g">Green component value for this <see cref="Color"/>.</param>
        /// <param name="b">Blue component value for this <see cref="Color"/>.</param>
        /// <param name="a">Alpha (opacity) component value for this
        ///	<see cref="Color"/>.</param>
        /// <returns><see cref="Color"/> created from RGB (red, green, blue) and
        /// alpha component values.</returns>
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            // Starts from an all-zero word. Each setter then fills its own byte, so the order of
            // these four assignments does not matter.
            Color rv = new Color();
            rv.A = a;
            rv.R = r;
            rv.G = g;
            rv.B = b;
            return rv;
        }

        /// <summary>
        /// Creates a new <see cref="Color"/> using ARGB (alpha, red, green, blue)
        /// values.
        /// </summary>
        /// <param name="argb">Color ARGB (alpha, red, green, blue) values.</param>
        /// <returns>Color created from ARGB (alpha, red, green, blue) values.</returns>
        [CLSCompliant(false)]
        public static Color FromArgb(UInt32 argb)
        {
            // The argument becomes the stored word unchanged. Its low byte is therefore read as
            // red and bits 16-23 as blue, and ToArgb returns it unchanged.
            return new Color(argb);
        }

        /// <summary>
        /// Creates a new <see cref="Color"/> using BGR (blue, green, red) values.
        /// </summary>
        /// <param name="bgr">Color BGR (blue, green, red) values.</param>
        /// <returns>Color created from BGR (blue, green, red) values.</returns>
        [CLSCompliant(false)]
        public static Color FromBgr(UInt32 bgr)
        {
            // Alpha is forced to 255 and bits 24-31 of the argument are ignored. Red is taken from
            // bits 16-23, so 0x112233 gives R=0x11, G=0x22, B=0x33.
            Color rv = new Color();
            rv.A = 255;
            rv.B = (byte)bgr;
            rv.G = (byte)(bgr >> 8);
            rv.R = (byte)(bgr >> 16);
            return rv;
        }

        /// <summary>
        /// Creates a new <see cref="Color"/> structure using RGB (red, green, blue)
        /// values.
        /// </summary>
        /// <param name="rgb">Color RGB (red, green, blue) values.</param>
        /// <returns><see cref="Color"/> created from RGB (red, green, blue) values.</returns>
        [CLSCompliant(false)]
        public static Color FromRgb(UInt32 rgb)
        {
            // Or-ing in 0xff000000 forces full opacity, whatever the argument's top byte holds.
            // The low byte becomes red, so FromRgb(0x0000FF) yields red 255 with green and blue 0.
            return new Color(rgb | 0xff000000);
        }

        /// <summary>
        /// Creates a new <see cref="Color"/> using RGB (red, green, blue) values.
        /// </summary>
        /// <param name="r">Red component value for this Color.</param>
        /// <param name="g">Green component value for this Color.</param>
        /// <param name="b">Blue component value for this Color.</param>
        /// <returns><see cref="Color"/> created from RGB (red, green, blue) values.</returns>
        public static Color FromRgb(byte r, byte g, byte b)
        {
            // Delegates to FromArgb with alpha 255, so the result is always fully opaque.
            return FromArgb(255, r, g, b);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified
        /// object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>True if obj is an instance of <see cref="Color"/> and equals the
        /// value of this instance; otherwise, false.</returns>
        public override bool Equals(Object obj)
        {
            // A null object can never equal a value type.
            if (obj == null)
                return false;
            // The type test comes before the unboxing cast, so an object of another type returns
            // false instead of throwing.
            if (!(obj is Color))
                return false;
            return this.Equals((Color)obj);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified
        /// <see cref="Color"/> object.
        /// </summary>
        /// <param name="other">A <see cref="Color"/> object to compare to this
        /// instance.</param>
        /// <returns>True if the Color parameter has the same value as this instance;
        /// otherwise, false.</returns>
        public bool Equals(Color other)
        {
            return this.argb == other.argb;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing
        /// algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            // Hashes the same 32-bit word that Equals compares, so equal colours always hash
            // alike.
            return this.argb.GetHashCode();
        }

        /// <summary>
        /// Converts this <see cref="Color"/> to the ABGR (alpha, blue, green, red) format.
        /// </summary>
        /// <returns>ABGR value for this <see cref="Color"/>.</returns>
        [CLSCompliant(false)]
        public UInt32 ToAbgr()
        {
            // Packs alpha, red, green and blue from high byte to low, unlike the stored word,
            // which holds red in the low byte. For Red (A=255, R=255) this returns 0xFFFF0000, and
            // FromAbgr of that value restores the same colour.
            return (((((uint)this.A << 8) | (uint)this.R) << 8) | (uint)this.G) << 8 | (uint)this.B;
        }

        /// <summary>
        /// Converts this <see cref="Color"/> to the ARGB (alpha, red, green, blue)
        /// format.
        /// </summary>
        /// <returns>ARGB value for this <see cref="Color"/>.</returns>
        [CLSCompliant(false)]
        public UInt32 ToArgb()
        {
            // Returns the stored word as is, so red is in the low byte. FromArgb(UInt32) is its
            // exact inverse.
            return this.argb;
        }

        /// <summary>
        /// Converts this <see cref="Color"/> to the BGR (blue, green, red) format.
        /// </summary>
        /// <returns>BGR (blue, green, red) value for this <see cref="Color"/>.</returns>
        [CLSCompliant(false)]
        public UInt32 ToBgr()
        {
            // Red goes in bits 16-23 and blue in the low byte, and alpha is dropped. FromBgr reads
            // the same layout, so the pair round-trips apart from alpha.
            return ((((uint)this.R << 8) | (uint)this.G) << 8) | (uint)this.B;
        }

        /// <summary>
        /// Converts this <see cref="Color"/> to the RGB (red, green, blue) format.
        /// </summary>
        /// <returns>RGB (red, green, blue) value for this <see cref="Color"/>.</returns>
        [CLSCompliant(false)]
        public UInt32 ToRgb()
        {
            // Masking keeps the stored layout (red low) and only clears alpha. FromRgb(UInt32) is
            // the matching inverse.
            return this.argb & 0x00ffffff;
        }

        /// <summary>
        /// Returns a string representation of the <see cref="Color"/>.
        /// </summary>
        /// <returns>String representation of the <see cref="Color"/>.</returns>
        public override String ToString()
        {
            // Formats the ToAbgr value, not the stored word, so Red prints as 0xFFFF0000 and Blue
            // as 0xFF0000FF. The invariant culture keeps the hex text the same in every locale.
            return String.Format(CultureInfo.InvariantCulture, "0x{0:X8}", this.ToAbgr());
        }
    }
}
