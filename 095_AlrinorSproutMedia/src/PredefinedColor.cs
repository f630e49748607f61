namespace Alrinor.Sprout.Media
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Media.Properties;

    /// <summary>
    /// Defines all predefined .NET <see cref="Color"/>s and their name.
    /// <see cref="Color"/> is required because this class simply caches the 32bit info
    /// </summary>
    [Serializable]
    public struct PredefinedColor : IEquatable<PredefinedColor>, IEquatable<Color>
    {
        private static readonly IDictionary<uint, PredefinedColor> KnownColors;

        /// <summary>
        /// The short member names are the serialized keys. Renaming them changes the serialized
        /// form and breaks reading data written before.
        /// </summary>
        [DataMember(Name = "c")]
        private readonly uint argb;

        [DataMember(Name = "n")]
        private readonly string name;

        [ExcludeFromCodeCoverage]
        private PredefinedColor(uint abgr, string name)
        {
            // A missing or empty resource string throws here, and since every instance is built in
            // the static constructor, the whole type then fails to initialize.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            this.name = name;
            // The table literals are passed in as abgr and converted through Color, so the stored
            // key is whatever Color.ToArgb yields. Lookups must therefore use Color.ToArgb or
            // ToArgb on this type, not a raw table literal.
            var color = Color.FromAbgr(abgr);
            argb = color.ToArgb();
        }

        /// <summary>
        /// The collection of all previously in Sprout defined colors
        /// </summary>
        public static IReadOnlyCollection<PredefinedColor> Colors
        {
            get
            {
                // This returns a new list on every call, so callers cannot change the catalog
                // through it. The order follows the dictionary's enumeration and is not guaranteed
                // to match the table order.
                return KnownColors.Values.ToList();
            }
        }

        /// <summary>
        /// The <see cref="Media.Color"/>-object of this color
        /// </summary>
        public Color Color
        {
            get
            {
                // This rebuilds a Color from the stored value on each call rather than caching
                // one.
                return Color.FromArgb(this.argb);
            }
        }

        /// <summary>
        /// The (english) name of this colour
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Compares two <see cref="PredefinedColor"/> for equality
        /// </summary>
        /// <param name="left">Left hand side value.</param>
        /// <param name="right">Right hand side value.</param>
        /// <returns>True if <paramref name="left"/> equals <paramref name="right"/>, false if otherwise.</returns>
        public static bool operator ==(PredefinedColor left, PredefinedColor right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compares two <see cref="PredefinedColor"/> for inequality
        /// </summary>
        /// <param name="left">Left hand side value.</param>
        /// <param name="right">Right hand side value.</param>
        /// <returns>True if <paramref name="left"/> does not <paramref name="right"/>, false if otherwise.</returns>
        public static bool operator !=(PredefinedColor left, PredefinedColor right)
        {
            // This is defined through == so that both operators always agree with
            // Equals(PredefinedColor).
            return !(left == right);
        }

        /// <summary>
        /// Get the name of a predfined color
        /// </summary>
        /// <param name="color">color</param>
        /// <returns>name of predefined color or "unknown"</returns>
        public static string GetColorName(Color color)
        {
            // Only an exact 32-bit match counts, alpha included. A colour that differs from an
            // entry by a single unit in any channel gets the unknown name.
            if (KnownColors.TryGetValue(color.ToArgb(), out var pColor))
            {
                return pColor.Name;
            }

            // This is a translated resource string, so the text depends on the current UI culture
            // and should not be compared against a fixed literal.
            return Resources.Color_Unknown;
        }

        /// <summary>
        /// Determines if the given <see cref="Color"/> is a known NET-<see cref="Color"/>
        /// </summary>
        /// <param name="color">the color to test</param>
        /// <returns>true if the given <see cref="Color"/> is a NET-known <see cref="Color"/>, false otherwise</returns>
        public static bool IsKnownColor(Color color)
        {
            return IsKnownColor(color.ToArgb());
        }

        /// <summary>
        /// Determines if the given <see cref="Color"/> is a known NET-<see cref="Color"/>
        /// </summary>
        /// <param name="argb">the color to test</param>
        /// <returns>true if the given <see cref="Color"/> is a NET-known <see cref="Color"/>, false otherwise</returns>
        [CLSCompliant(false)]
        public static bool IsKnownColor(uint argb)
        {
            // This takes a key in the same form as ToArgb returns, not an abgr table literal.
            return KnownColors.ContainsKey(argb);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Only a boxed PredefinedColor can compare equal here. A boxed Color returns false
            // even when its value matches; use Equals(Color) for that.
            return obj != null && obj is PredefinedColor && Equals((PredefinedColor)obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="PredefinedColor"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PredefinedColor"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="PredefinedColor"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PredefinedColor other)
        {
            // The name takes no part in equality, so two entries with the same value and different
            // names would be equal. GetHashCode hashes the same field, which keeps the two
            // consistent.
            return argb == other.argb;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Color"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Color"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Color"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Color other)
        {
            // This compares against Color.ToArgb, the same form the constructor stores, so a
            // colour built from the same table value compares equal.
            return argb == other.ToArgb();
        }

        /// <summary>
        /// Provides a hashing function for this instance
        /// </summary>
        /// <returns>The hash-value</returns>
        public override int GetHashCode()
        {
            return argb.GetHashCode();
        }

        /// <summary>
        /// Returns this <see cref="PredefinedColor"/> as an ARGB-value
        /// </summary>
        [CLSCompliant(false)]
        public uint ToArgb()
        {
            return argb;
        }

        /// <summary>
        /// Initializes static members of the <see cref="PredefinedColor"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Rules doesn't fit here")]
        static PredefinedColor()
        {
            // Every entry must have a distinct converted value. ToDictionary throws on a duplicate
            // key, and from this constructor that makes the type unusable. Keep that in mind when
            // adding a variant such as another grey.
            var colors = new List<PredefinedColor>
                {
                    new PredefinedColor(0xFFF0F8FF, Resources.Color_AliceBlue),
                    new PredefinedColor(0xFFFAEBD7, Resources.Color_AntiqueWhite),
                    new PredefinedColor(0xFF7FFFD4, Resources.Color_Aquamarine),
                    new PredefinedColor(0xFFF0FFFF, Resources.Color_Azure),
                    new PredefinedColor(0xFFF5F5DC, Resources.Color_Beige),
                    new PredefinedColor(0xFFFFE4C4, Resources.Color_Bisque),
                    new PredefinedColor(0xFF000000, Resources.Color_Black),
                    new PredefinedColor(0xFFFFEBCD, Resources.Color_BlanchedAlmond),
                    new PredefinedColor(0xFF0000FF, Resources.Color_Blue),
                    new PredefinedColor(0xFF8A2BE2, Resources.Color_BlueViolet),
                    new PredefinedColor(0xFFA52A2A, Resources.Color_Brown),
                    new PredefinedColor(0xFFDEB887, Resources.Color_Burlywood),
                    new PredefinedColor(0xFF5F9EA0, Resources.Color_CadetBlue),
                    new PredefinedColor(0xFF7FFF00, Resources.Color_Chartreuse),
                    new PredefinedColor(0xFFD2691E, Resources.Color_Chocolate),
                    new PredefinedColor(0xFFFF7F50, Resources.Color_Coral),
                    new PredefinedColor(0xFF6495ED, Resources.Color_Cornflower),
                    new PredefinedColor(0xFFFFF8DC, Resources.Color_Cornsilk),
                    new PredefinedColor(0xFFDC143C, Resources.Color_Crimson),
                    new PredefinedColor(0xFF00FFFF, Resources.Color_Cyan),
                    new PredefinedColor(0xFF00008B, Resources.Color_DarkBlue),
                    new PredefinedColor(0xFF008B8B, Resources.Color_DarkCyan),
                    new PredefinedColor(0xFFB8860B, Resources.Color_DarkGoldenrod),
                    new PredefinedColor(0xFFA9A9A9, Resources.Color_DarkGray),
                    new PredefinedColor(0xFF006400, Resources.Color_DarkGreen),
                    new PredefinedColor(0xFFBDB76B, Resources.Color_DarkKhaki),
                    new PredefinedColor(0xFF8B008B, Resources.Color_DarkMagenta),
                    new PredefinedColor(0xFF556B2F, Resources.Color_DarkOliveGreen),
                    new PredefinedColor(0xFFFF8C00, Resources.Color_DarkOrange),
                    new PredefinedColor(0xFF9932CC, Resources.Color_DarkOrchid),
                    new PredefinedColor(0xFF8B0000, Resources.Color_DarkRed),
                    new PredefinedColor(0xFFE9967A, Resources.Color_DarkSalmon),
                    new PredefinedColor(0xFF8FBC8F, Resources.Color_DarkSeaGreen),
                    new PredefinedColor(0xFF483D8B, Resources.Color_DarkSlateBlue),
                    new PredefinedColor(0xFF2F4F4F, Resources.Color_DarkSlateGray),
                    new PredefinedColor(0xFF00CED1, Resources.Color_DarkTurquoise),
                    new PredefinedColor(0xFF9400D3, Resources.Color_DarkViolet),
                    new PredefinedColor(0xFFFF1493, Resources.Color_DeepPink),
                    new PredefinedColor(0xFF00BFFF, Resources.Color_DeepSkyBlue),
                    new PredefinedColor(0xFF696969, Resources.Color_DimGray),
                    new PredefinedColor(0xFF1E90FF, Resources.Color_DodgerBlue),
                    new PredefinedColor(0xFFB22222, Resources.Color_Firebrick),
                    new PredefinedColor(0xFFFFFAF0, Resources.Color_FloralWhite),
                    new PredefinedColor(0xFF228B22, Resources.Color_ForestGreen),
                    new PredefinedColor(0xFFDCDCDC, Resources.Color_Gainsboro),
                    new PredefinedColor(0xFFF8F8FF, Resources.Color_GhostWhite),
                    new PredefinedColor(0xFFFFD700, Resources.Color_Gold),
                    new PredefinedColor(0xFFDAA520, Resources.Color_Goldenrod),
                    new PredefinedColor(0xFFBEBEBE, Resources.Color_Gray_X11),
                    new PredefinedColor(0xFF808080, Resources.Color_Gray_W3C),
                    new PredefinedColor(0xFF00FF00, Resources.Color_Green_X11),
                    new PredefinedColor(0xFF008000, Resources.Color_Green_W3C),
                    new PredefinedColor(0xFFADFF2F, Resources.Color_GreenYellow),
                    new PredefinedColor(0xFFF0FFF0, Resources.Color_Honeydew),
                    new PredefinedColor(0xFFFF69B4, Resources.Color_HotPink),
                    new PredefinedColor(0xFFCD5C5C, Resources.Color_IndianRed),
                    new PredefinedColor(0xFF4B0082, Resources.Color_Indigo),
                    new PredefinedColor(0xFFFFFFF0, Resources.Color_Ivory),
                    new PredefinedColor(0xFFF0E68C, Resources.Color_Khaki),
                    new PredefinedColor(0xFFE6E6FA, Resources.Color_Lavender),
                    new PredefinedColor(0xFFFFF0F5, Resources.Color_LavenderBlush),
                    new PredefinedColor(0xFF7CFC00, Resources.Color_LawnGreen),
                    new PredefinedColor(0xFFFFFACD, Resources.Color_LemonChiffon),
                    new PredefinedColor(0xFFADD8E6, Resources.Color_LightBlue),
                    new PredefinedColor(0xFFF08080, Resources.Color_LightCoral),
                    new PredefinedColor(0xFFE0FFFF, Resources.Color_LightCyan),
                    new PredefinedColor(0xFFFAFAD2, Resources.Color_LightGoldenrod),
                    new PredefinedColor(0xFFD3D3D3, Resources.Color_LightGray),
                    new PredefinedColor(0xFF90EE90, Resources.Color_LightGreen),
                    new PredefinedColor(0xFFFFB6C1, Resources.Color_LightPink),
                    new PredefinedColor(0xFFFFA07A, Resources.Color_LightSalmon),
                    new PredefinedColor(0xFF20B2AA, Resources.Color_LightSeaGreen),
                    new PredefinedColor(0xFF87CEFA, Resources.Color_LightSkyBlue),
                    new PredefinedColor(0xFF778899, Resources.Color_LightSlateGray),
                    new PredefinedColor(0xFFB0C4DE, Resources.Color_LightSteelBlue),
                    new PredefinedColor(0xFFFFFFE0, Resources.Color_LightYellow),
                    new PredefinedColor(0xFF32CD32, Resources.Color_LimeGreen),
                    new PredefinedColor(0xFFFAF0E6, Resources.Color_Linen),
                    new PredefinedColor(0xFFFF00FF, Resources.Color_Magenta),
                    new PredefinedColor(0xFFB03060, Resources.Color_Maroon_X11),
                    new PredefinedColor(0xFF800000, Resources.Color_Maroon_W3C),
                    new PredefinedColor(0xFF66CDAA, Resources.Color_MediumAquamarine),
                    new PredefinedColor(0xFF0000CD, Resources.Color_MediumBlue),
                    new PredefinedColor(0xFFBA55D3, Resources.Color_MediumOrchid),
                    new PredefinedColor(0xFF9370DB, Resources.Color_MediumPurple),
                    new PredefinedColor(0xFF3CB371, Resources.Color_MediumSeaGreen),
                    new PredefinedColor(0xFF7B68EE, Resources.Color_MediumSlateBlue),
                    new PredefinedColor(0xFF00FA9A, Resources.Color_MediumSpringGreen),
                    new PredefinedColor(0xFF48D1CC, Resources.Color_MediumTurquoise),
                    new PredefinedColor(0xFFC71585, Resources.Color_MediumVioletRed),
                    new PredefinedColor(0xFF191970, Resources.Color_MidnightBlue),
                    new PredefinedColor(0xFFF5FFFA, Resources.Color_MintCream),
                    new PredefinedColor(0xFFFFE4E1, Resources.Color_MistyRose),
                    new PredefinedColor(0xFFFFE4B5, Resources.Color_Moccasin),
                    new PredefinedColor(0xFFFFDEAD, Resources.Color_NavajoWhite),
                    new PredefinedColor(0xFF000080, Resources.Color_Navy),
                    new PredefinedColor(0xFFFDF5E6, Resources.Color_OldLace),
                    new PredefinedColor(0xFF808000, Resources.Color_Olive),
                    new PredefinedColor(0xFF6B8E23, Resources.Color_OliveDrab),
                    new PredefinedColor(0xFFFFA500, Resources.Color_Orange),
                    new PredefinedColor(0xFFFF4500, Resources.Color_OrangeRed),
                    new PredefinedColor(0xFFDA70D6, Resources.Color_Orchid),
                    new PredefinedColor(0xFFEEE8AA, Resources.Color_PaleGoldenrod),
                    new PredefinedColor(0xFF98FB98, Resources.Color_PaleGreen),
                    new PredefinedColor(0xFFAFEEEE, Resources.Color_PaleTurquoise),
                    new PredefinedColor(0xFFDB7093, Resources.Color_PaleVioletRed),
                    new PredefinedColor(0xFFFFEFD5, Resources.Color_PapayaWhip),
                    new PredefinedColor(0xFFFFDAB9, Resources.Color_PeachPuff),
                    new PredefinedColor(0xFFCD853F, Resources.Color_Peru),
                    new PredefinedColor(0xFFFFC0CB, Resources.Color_Pink),
                    new PredefinedColor(0xFFDDA0DD, Resources.Color_Plum),
                    new PredefinedColor(0xFFB0E0E6, Resources.Color_PowderBlue),
                    new PredefinedColor(0xFFA020F0, Resources.Color_Purple_X11),
                    new PredefinedColor(0xFF800080, Resources.Color_Purple_W3C),
                    new PredefinedColor(0xFFFF0000, Resources.Color_Red),
                    new PredefinedColor(0xFFBC8F8F, Resources.Color_RosyBrown),
                    new PredefinedColor(0xFF4169E1, Resources.Color_RoyalBlue),
                    new PredefinedColor(0xFF8B4513, Resources.Color_SaddleBrown),
                    new PredefinedColor(0xFFFA8072, Resources.Color_Salmon),
                    new PredefinedColor(0xFFF4A460, Resources.Color_SandyBrown),
                    new PredefinedColor(0xFF2E8B57, Resources.Color_SeaGreen),
                    new PredefinedColor(0xFFFFF5EE, Resources.Color_Seashell),
                    new PredefinedColor(0xFFA0522D, Resources.Color_Sienna),
                    new PredefinedColor(0xFFC0C0C0, Resources.Color_Silver_W3C),
                    new PredefinedColor(0xFF87CEEB, Resources.Color_SkyBlue),
                    new PredefinedColor(0xFF6A5ACD, Resources.Color_SlateBlue),
                    new PredefinedColor(0xFF708090, Resources.Color_SlateGray),
                    new PredefinedColor(0xFFFFFAFA, Resources.Color_Snow),
                    new PredefinedColor(0xFF00FF7F, Resources.Color_SpringGreen),
                    new PredefinedColor(0xFF4682B4, Resources.Color_SteelBlue),
                    new PredefinedColor(0xFFD2B48C, Resources.Color_Tan),
                    new PredefinedColor(0xFF008080, Resources.Color_Teal),
                    new PredefinedColor(0xFFD8BFD8, Resources.Color_Thistle),
                    new PredefinedColor(0xFFFF6347, Resources.Color_Tomato),
                    new PredefinedColor(0xFF40E0D0, Resources.Color_Turquoise),
                    new PredefinedColor(0xFFEE82EE, Resources.Color_Violet),
                    new PredefinedColor(0xFFF5DEB3, Resources.Color_Wheat),
                    new PredefinedColor(0xFFFFFFFF, Resources.Color_White),
                    new PredefinedColor(0xFFF5F5F5, Resources.Color_WhiteSmoke),
                    new PredefinedColor(0xFFFFFF00, Resources.Color_Yellow),
                    new PredefinedColor(0xFF9ACD32, Resources.Color_YellowGreen),
                    new PredefinedColor(0x00FFFFFF, Resources.Color_Transparent),
                    new PredefinedColor(0xFF414141, Resources.Color_DarkGrey)
                };

            // Create a lookup object (uint as key)
            KnownColors = colors.ToDictionary(c => c.argb);
        }
    }
}
