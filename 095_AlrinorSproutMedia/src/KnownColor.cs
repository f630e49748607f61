using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Media
{
    /// <summary>
    /// Used for specifying known colors.
    /// </summary>
    [Serializable]
    public struct KnownColor : IEquatable<KnownColor>
    {
        /// <summary>
        /// The map of known color names to their hexadecimal ARGB values.
        /// </summary>
        private static readonly IDictionary<string, string> knownColorNameHexCodeMap;

        /// <summary>
        /// The hexadecimal ARGB value.
        /// </summary>
        [DataMember(Name = "h")]
        private readonly string hexadecimalValue;

        /// <summary>
        /// The name.
        /// </summary>
        [DataMember(Name = "n")]
        private readonly string name;

        /// <summary>
        /// The runtime runs this once, before the first static member access, and guards it against
        /// concurrent first use. The map is therefore fully built before any lookup.
        /// </summary>
        static KnownColor()
        {
            // Every entry has the form "#AARRGGBB" in uppercase with alpha FF. A new entry must
            // follow that form, or lookups by Color or hex code will miss it. Names must be
            // unique; see the dictionary build below.
            var knownColors = new List<KnownColor>()
            {
                new KnownColor("#FFF0F8FF", KnownColorNames.AliceBlue),
                new KnownColor("#FFFAEBD7", KnownColorNames.AntiqueWhite),
                new KnownColor("#FF00FFFF", KnownColorNames.Aqua),
                new KnownColor("#FF7FFFD4", KnownColorNames.Aquamarine),
                new KnownColor("#FFF0FFFF", KnownColorNames.Azure),
                new KnownColor("#FFF5F5DC", KnownColorNames.Beige),
                new KnownColor("#FFFFE4C4", KnownColorNames.Bisque),
                new KnownColor("#FF000000", KnownColorNames.Black),
                new KnownColor("#FFFFEBCD", KnownColorNames.BlanchedAlmond),
                new KnownColor("#FF0000FF", KnownColorNames.Blue),
                new KnownColor("#FF8A2BE2", KnownColorNames.BlueViolet),
                new KnownColor("#FFA52A2A", KnownColorNames.Brown),
                new KnownColor("#FFDEB887", KnownColorNames.BurlyWood),
                new KnownColor("#FF5F9EA0", KnownColorNames.CadetBlue),
                new KnownColor("#FF7FFF00", KnownColorNames.Chartreuse),
                new KnownColor("#FFD2691E", KnownColorNames.Chocolate),
                new KnownColor("#FFFF7F50", KnownColorNames.Coral),
                new KnownColor("#FF6495ED", KnownColorNames.CornflowerBlue),
                new KnownColor("#FFFFF8DC", KnownColorNames.Cornsilk),
                new KnownColor("#FFDC143C", KnownColorNames.Crimson),
                new KnownColor("#FF008B8B", KnownColorNames.DarkCyan),
                new KnownColor("#FFB8860B", KnownColorNames.DarkGoldenrod),
                new KnownColor("#FF006400", KnownColorNames.DarkGreen),
                new KnownColor("#FF8B0000", KnownColorNames.DarkRed),
                new KnownColor("#FF00008B", KnownColorNames.DarkBlue),
                new KnownColor("#FF483D8B", KnownColorNames.DarkSlateBlue),
                new KnownColor("#FF2F4F4F", KnownColorNames.DarkSlateGray),
                new KnownColor("#FF008080", KnownColorNames.Teal),
                new KnownColor("#FF9400D3", KnownColorNames.DarkViolet),
                new KnownColor("#FF9932CC", KnownColorNames.DarkOrchid),
                new KnownColor("#FF8B008B", KnownColorNames.DarkMagenta),
                new KnownColor("#FFFF1493", KnownColorNames.DeepPink),
                new KnownColor("#FF00BFFF", KnownColorNames.DeepSkyBlue),
                new KnownColor("#FFFF8C00", KnownColorNames.DarkOrange),
                new KnownColor("#FFE9967A", KnownColorNames.DarkSalmon),
                new KnownColor("#FF1E90FF", KnownColorNames.DodgerBlue),
                new KnownColor("#FFB22222", KnownColorNames.Firebrick),
                new KnownColor("#FFFFFAF0", KnownColorNames.FloralWhite),
                new KnownColor("#FF228B22", KnownColorNames.ForestGreen),
                new KnownColor("#FFFF00FF", KnownColorNames.Magenta),
                new KnownColor("#FFDCDCDC", KnownColorNames.Gainsboro),
                new KnownColor("#FFF8F8FF", KnownColorNames.GhostWhite),
                new KnownColor("#FFFFD700", KnownColorNames.Gold),
                new KnownColor("#FFDAA520", KnownColorNames.Goldenrod),
                new KnownColor("#FF808080", KnownColorNames.Gray),
                new KnownColor("#FF008000", KnownColorNames.Green),
                new KnownColor("#FFADFF2F", KnownColorNames.GreenYellow),
                new KnownColor("#FFF0FFF0", KnownColorNames.Honeydew),
                new KnownColor("#FFFF69B4", KnownColorNames.HotPink),
                new KnownColor("#FFCD5C5C", KnownColorNames.IndianRed),
                new KnownColor("#FF4B0082", KnownColorNames.Indigo),
                new KnownColor("#FFFFFFF0", KnownColorNames.Ivory),
                new KnownColor("#FFF0E68C", KnownColorNames.Khaki),
                new KnownColor("#FFE6E6FA", KnownColorNames.Lavender),
                new KnownColor("#FFFFF0F5", KnownColorNames.LavenderBlush),
                new KnownColor("#FF7CFC00", KnownColorNames.LawnGreen),
                new KnownColor("#FFFFFACD", KnownColorNames.LemonChiffon),
                new KnownColor("#FFADD8E6", KnownColorNames.LightBlue),
                new KnownColor("#FFF08080", KnownColorNames.LightCoral),
                new KnownColor("#FFE0FFFF", KnownColorNames.LightCyan),
                new KnownColor("#FFFAFAD2", KnownColorNames.LightGoldenrodYellow),
                new KnownColor("#FF90EE90", KnownColorNames.LightGreen),
                new KnownColor("#FFD3D3D3", KnownColorNames.LightGray),
                new KnownColor("#FFFFB6C1", KnownColorNames.LightPink),
                new KnownColor("#FFFFA07A", KnownColorNames.LightSalmon),
                new KnownColor("#FF20B2AA", KnownColorNames.LightSeaGreen),
                new KnownColor("#FF87CEFA", KnownColorNames.LightSkyBlue),
                new KnownColor("#FF778899", KnownColorNames.LightSlateGray),
                new KnownColor("#FFB0C4DE", KnownColorNames.LightSteelBlue),
                new KnownColor("#FFFFFFE0", KnownColorNames.LightYellow),
                new KnownColor("#FF00FF00", KnownColorNames.Lime),
                new KnownColor("#FF32CD32", KnownColorNames.LimeGreen),
                new KnownColor("#FFFAF0E6", KnownColorNames.Linen),
                new KnownColor("#FF800000", KnownColorNames.Maroon),
                new KnownColor("#FF66CDAA", KnownColorNames.MediumAquamarine),
                new KnownColor("#FF0000CD", KnownColorNames.MediumBlue),
                new KnownColor("#FFBA55D3", KnownColorNames.MediumOrchid),
                new KnownColor("#FF9370DB", KnownColorNames.MediumPurple),
                new KnownColor("#FF3CB371", KnownColorNames.MediumSeaGreen),
                new KnownColor("#FF7B68EE", KnownColorNames.MediumSlateBlue),
                new KnownColor("#FF00FA9A", KnownColorNames.MediumSpringGreen),
                new KnownColor("#FF48D1CC", KnownColorNames.MediumTurquoise),
                new KnownColor("#FFC71585", KnownColorNames.MediumVioletRed),
                new KnownColor("#FF191970", KnownColorNames.MidnightBlue),
                new KnownColor("#FFF5FFFA", KnownColorNames.MintCream),
                new KnownColor("#FFFFE4E1", KnownColorNames.MistyRose),
                new KnownColor("#FFFFE4B5", KnownColorNames.Moccasin),
                new KnownColor("#FFFFDEAD", KnownColorNames.NavajoWhite),
                new KnownColor("#FF000080", KnownColorNames.Navy),
                new KnownColor("#FFFDF5E6", KnownColorNames.OldLace),
                new KnownColor("#FF808000", KnownColorNames.Olive),
                new KnownColor("#FF6B8E23", KnownColorNames.OliveDrab),
                new KnownColor("#FFFFA500", KnownColorNames.Orange),
                new KnownColor("#FFFF4500", KnownColorNames.OrangeRed),
                new KnownColor("#FFDA70D6", KnownColorNames.Orchid),
                new KnownColor("#FFEEE8AA", KnownColorNames.PaleGoldenrod),
                new KnownColor("#FF98FB98", KnownColorNames.PaleGreen),
                new KnownColor("#FFAFEEEE", KnownColorNames.PaleTurquoise),
                new KnownColor("#FFDB7093", KnownColorNames.PaleVioletRed),
                new KnownColor("#FFFFEFD5", KnownColorNames.PapayaWhip),
                new KnownColor("#FFFFDAB9", KnownColorNames.PeachPuff),
                new KnownColor("#FFCD853F", KnownColorNames.Peru),
                new KnownColor("#FFFFC0CB", KnownColorNames.Pink),
                new KnownColor("#FFDDA0DD", KnownColorNames.Plum),
                new KnownColor("#FFB0E0E6", KnownColorNames.PowderBlue),
                new KnownColor("#FF800080", KnownColorNames.Purple),
                new KnownColor("#FFFF0000", KnownColorNames.Red),
                new KnownColor("#FFBC8F8F", KnownColorNames.RosyBrown),
                new KnownColor("#FF4169E1", KnownColorNames.RoyalBlue),
                new KnownColor("#FF8B4513", KnownColorNames.SaddleBrown),
                new KnownColor("#FFFA8072", KnownColorNames.Salmon),
                new KnownColor("#FFF4A460", KnownColorNames.SandyBrown),
                new KnownColor("#FF2E8B57", KnownColorNames.SeaGreen),
                new KnownColor("#FF6A5ACD", KnownColorNames.SlateBlue),
                new KnownColor("#FF708090", KnownColorNames.SlateGray),
                new KnownColor("#FFFFFAFA", KnownColorNames.Snow),
                new KnownColor("#FF00FF7F", KnownColorNames.SpringGreen),
                new KnownColor("#FF4682B4", KnownColorNames.SteelBlue),
                new KnownColor("#FFD2B48C", KnownColorNames.Tan),
                new KnownColor("#FFD8BFD8", KnownColorNames.Thistle),
                new KnownColor("#FFFF6347", KnownColorNames.Tomato),
                new KnownColor("#FF40E0D0", KnownColorNames.Turquoise),
                new KnownColor("#FFEE82EE", KnownColorNames.Violet),
                new KnownColor("#FFF5DEB3", KnownColorNames.Wheat),
                new KnownColor("#FFFFFFFF", KnownColorNames.White),
                new KnownColor("#FFF5F5F5", KnownColorNames.WhiteSmoke),
                new KnownColor("#FFFFFF00", KnownColorNames.Yellow),
                new KnownColor("#FF9ACD32", KnownColorNames.YellowGreen),
            };

            // ToDictionary keys on the name, so two entries with the same name make it throw, and
            // the whole type then fails to initialize. Two names sharing one hex code would still
            // load. GetKnownColorName would then return whichever of them the dictionary
            // enumerates first.
            KnownColor.knownColorNameHexCodeMap = knownColors.ToDictionary(a => a.name, a => a.hexadecimalValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnownColor"/> struct.
        /// </summary>
        /// <param name="hexadecimalValue">The hexadecimal argb value.</param>
        /// <param name="name">The name.</param>
        private KnownColor(string hexadecimalValue, string name)
        {
            // No format check is made here. The value is stored exactly as given and is compared
            // later as a plain string.
            this.hexadecimalValue = hexadecimalValue;
            // The name is kept for the reverse lookup and for serialization under "n". It has no
            // part in equality.
            this.name = name;
        }

        /// <summary>
        /// Gets the hexadecimal argb value.
        /// </summary>
        internal string HexValue
        {
            get
            {
                // This returns the stored string unchanged, in the "#AARRGGBB" form used as the
                // match key.
                return this.hexadecimalValue;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        internal string Name
        {
            get
            {
                // This is the table name for this entry, one of the KnownColorNames values.
                return this.name;
            }
        }

        /// <summary>
        /// Determines whether the specified color is a known color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns><c>True</c> if the specified color is a known color; otherwise, <c>false</c>.</returns>
        public static bool IsKnownColor(Color color)
        {
            // This matches only when Color.HexadecimalARGB produces exactly the table's form,
            // which is '#' then eight uppercase hex digits with alpha first. A semi-transparent
            // color such as "#80FF0000" never matches, because every entry has alpha FF.
            return KnownColor.IsKnownColor(color.HexadecimalARGB);
        }

        /// <summary>
        /// Determines whether the specified hex code is a known color.
        /// </summary>
        /// <param name="hexCode">The hex code.</param>
        /// <returns><c>True</c> if the specified hex code is a known color; otherwise, <c>false</c>.</returns>
        public static bool IsKnownColor(string hexCode)
        {
            // The null test runs first, so a null code returns false without reaching the map.
            // Values.Contains uses default string equality, which is ordinal and case-sensitive.
            // "#FFF0F8FF" matches, but "#fff0f8ff" or "FFF0F8FF" do not.
            return !ReferenceEquals(hexCode, null) && KnownColor.knownColorNameHexCodeMap.Values.Contains(hexCode);
        }

        /// <summary>
        /// Gets the name of the known color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns>The name of the known color; otherwise, <c>null</c>.</returns>
        public static string GetKnownColorName(Color color)
        {
            var hexCode = color.HexadecimalARGB;
            // A KeyValuePair<string, string> defaults to a null Key, so an unmatched hex code
            // yields null rather than throwing. The search walks every pair, so it takes linear
            // time in the table size.
            return KnownColor.knownColorNameHexCodeMap.FirstOrDefault(pair => pair.Value == hexCode).Key;
        }

        /// <summary>
        /// Determines whether the specified object are equal.
        /// </summary>
        /// <param name="left">The left object.</param>
        /// <param name="right">The right object.</param>
        /// <returns>True if the specified object are equal; otherwise, false.</returns>
        public static bool operator ==(KnownColor left, KnownColor right)
        {
            // Only the hex code takes part in equality, and the name is ignored. Two instances
            // with different names but the same code compare equal.
            return left.hexadecimalValue == right.hexadecimalValue;
        }

        /// <summary>
        /// Determines whether the specified object are not equal.
        /// </summary>
        /// <param name="left">The left object.</param>
        /// <param name="right">The right object.</param>
        /// <returns>True if the specified objects are not equal; otherwise, false.</returns>
        public static bool operator !=(KnownColor left, KnownColor right)
        {
            // This is defined through == so the two operators cannot disagree.
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument, or any object that is not a KnownColor, gives false. Otherwise the
            // value is unboxed and compared by hex code.
            return obj is KnownColor && this.Equals((KnownColor)obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="KnownColor"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="KnownColor"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(KnownColor other)
        {
            // This is the same rule as the == operator. It uses ordinal string comparison, so case
            // differences in the code make instances unequal.
            return this.hexadecimalValue == other.hexadecimalValue;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash comes from the same single field that Equals compares, so equal instances
            // always hash alike. Keep these two in step if equality ever changes.
            return this.hexadecimalValue.GetHashCode();
        }
    }
}
