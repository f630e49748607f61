/*
 * Serves fixed, named colour ramps for visualisations and resizes them to a requested number of
 * colours. Each ramp is a static read-only list. One dictionary maps each name to its list and a
 * second maps it to a display string, while four name sets sort the names into Basic, Diverging,
 * Qualitative and Sequential groups. TryGetColors looks a name up, picks positions from the ramp
 * according to its group, and passes the result to Extend when the count still differs from the
 * requested steps. Extend pads a list with colours computed by Interpolate between neighbours, and
 * GetTranslation turns a ramp name into its display string. The tables are static and filled once
 * during type initialisation, so the order of the fields in this file matters.
 */
namespace Alrinor.Sprout.Media
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Alrinor.Sprout.Media.Properties;

    /// <summary>
    /// Provides colors for the purposes of making visualizations appear more understandable, accurate, and harmonious.
    /// </summary>
    /// <remarks>
    /// This class implements a subset of the palettes published under the "ColorBrewer" label, plus a few basic color ramps.
    /// </remarks>
    public abstract partial class ColorBrewer
    {
        #region ColorSchemaCategories

        #region Basic

        /// <summary>
        /// Gets the names of the predefined basic color ramps.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate", Justification = "Data storage is at least as readable as a switch statement or something like that.")]
        public static HashSet<string> Basic => BasicSchemaNames;

        #endregion Basic

        #region Diverging

        /// <summary>
        /// Gets the names of predefined color ramps that are considered "Diverging" by the ColorBrewer project.
        /// </summary>
        public static HashSet<string> Diverging => DivergingSchemaNames;

        #endregion Diverging

        #region Qualitative

        /// <summary>
        /// Gets the names of predefined color ramps that are considered "Qualitative" by the ColorBrewer project.
        /// </summary>
        public static HashSet<string> Qualitative => QualitativeSchemaNames;

        #endregion Qualitative

        #region Sequential

        /// <summary>
        /// Gets the names of predefined color ramps that are considered "sequential" by the ColorBrewer project
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Collection is created -- can't be serialized.")]
        public static HashSet<string> Sequential => SequentialSchemaNames;

        #endregion Sequential

        #endregion ColorSchemaCategories

        #region ColorSchemes

        /// <summary>
        /// Qualitative ramp of 8 colours. Static field initialisers run in the order they appear,
        /// so this ramp and every other one must stay above the name dictionary that refers to
        /// them; otherwise the dictionary would store null for the name. For a Qualitative name
        /// TryGetColors takes a leading run, so Accent with 3 steps gives its first three entries.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsAccent = new List<Color>()
        {
            Color.FromRgb(127, 201, 127),
            Color.FromRgb(190, 174, 212),
            Color.FromRgb(253, 192, 134),
            Color.FromRgb(255, 255, 153),
            Color.FromRgb(56, 108, 176),
            Color.FromRgb(240, 2, 127),
            Color.FromRgb(191, 91, 23),
            Color.FromRgb(102, 102, 102),
        };

        /// <summary>
        /// Two-colour ramp in the Basic set. TryGetColors returns it whole, and for any steps above
        /// 2 Extend's two-colour branch fills in evenly spaced blends from the first colour to the
        /// second. With steps 5 the blends sit at amounts 0.25, 0.5 and 0.75.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlackBlue = new List<Color>()
        {
            Color.EerieBlack,
            Color.Cyan,
        };

        /// <summary>
        /// Two-colour Basic ramp, grown like the other black-based ramps by straight blends between
        /// its two ends.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlackGreen = new List<Color>()
        {
            Color.EerieBlack,
            Color.Lime,
        };

        /// <summary>
        /// Two-colour Basic ramp; steps 3 adds a single midpoint blend between its ends.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlackRed = new List<Color>()
        {
            Color.EerieBlack,
            Color.Red,
        };

        /// <summary>
        /// Two-colour Basic ramp; exactly 2 steps returns a copy of both entries with nothing
        /// inserted.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlackWhite = new List<Color>()
        {
            Color.EerieBlack,
            Color.White,
        };

        /// <summary>
        /// Three-colour ramp that is in the name dictionary but in none of the four name sets, so
        /// TryGetColors takes its else branch and returns all three colours before any extension.
        /// With steps 5, Extend adds one midpoint in each of the two gaps, giving 5 colours.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlueGreenRed = new List<Color>()
        {
            Color.FromRgb(0, 50, 160),
            Color.FromRgb(29, 255, 0),
            Color.FromRgb(237, 28, 36),
        };

        /// <summary>
        /// Sequential ramp of 13 colours, indexed 0 to 12. GetSequentialColorIndexByStepCount picks
        /// positions from it, so the entries must keep this order and count. With steps 4 the
        /// result is entries 1, 4, 6 and 9.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlues = new List<Color>()
        {
            Color.FromRgb(247, 251, 255),
            Color.FromRgb(239, 243, 255),
            Color.FromRgb(222, 235, 247),
            Color.FromRgb(198, 219, 239),
            Color.FromRgb(189, 215, 231),
            Color.FromRgb(158, 202, 225),
            Color.FromRgb(107, 174, 214),
            Color.FromRgb(66, 146, 198),
            Color.FromRgb(49, 130, 189),
            Color.FromRgb(33, 113, 181),
            Color.FromRgb(8, 81, 156),
            Color.FromRgb(8, 69, 148),
            Color.FromRgb(8, 48, 107),
        };

        /// <summary>
        /// Three-colour ramp outside all four name sets, like BlueGreenRed. It is returned whole
        /// and then padded by Extend's middle-outward branch, which starts with the gap below the
        /// white entry.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBlueWhiteRed = new List<Color>()
        {
            Color.FromRgb(0, 50, 160),
            Color.White,
            Color.FromRgb(237, 28, 36),
        };

        /// <summary>
        /// Diverging ramp of 15 colours, indexed 0 to 14 by GetDivergingColorIndexByStepCount,
        /// which chooses positions symmetric about index 7. Every name in the Diverging set holds
        /// 15 entries, so keep that count and order when editing any of them.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBrBg = new List<Color>()
        {
            Color.FromRgb(84, 48, 5),
            Color.FromRgb(140, 81, 10),
            Color.FromRgb(166, 97, 26),
            Color.FromRgb(191, 129, 45),
            Color.FromRgb(216, 179, 101),
            Color.FromRgb(223, 194, 125),
            Color.FromRgb(246, 232, 195),
            Color.FromRgb(245, 245, 245),
            Color.FromRgb(199, 234, 229),
            Color.FromRgb(128, 205, 193),
            Color.FromRgb(90, 180, 172),
            Color.FromRgb(53, 151, 143),
            Color.FromRgb(1, 133, 113),
            Color.FromRgb(1, 102, 94),
            Color.FromRgb(0, 60, 48),
        };

        /// <summary>
        /// Sequential, 13 entries. The one-argument TryGetColors uses the default index list and
        /// yields 9 of them: 0, 2, 3, 5, 6, 7, 9, 10 and 12.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBuGn = new List<Color>()
        {
            Color.FromRgb(247, 252, 253),
            Color.FromRgb(237, 248, 251),
            Color.FromRgb(229, 245, 249),
            Color.FromRgb(204, 236, 230),
            Color.FromRgb(178, 226, 226),
            Color.FromRgb(153, 216, 201),
            Color.FromRgb(102, 194, 164),
            Color.FromRgb(65, 174, 118),
            Color.FromRgb(44, 162, 95),
            Color.FromRgb(35, 139, 69),
            Color.FromRgb(0, 109, 44),
            Color.FromRgb(0, 88, 36),
            Color.FromRgb(0, 68, 27),
        };

        /// <summary>
        /// Sequential, 13 entries; steps 3 picks entries 2, 5 and 8.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsBuPu = new List<Color>()
        {
            Color.FromRgb(247, 252, 253),
            Color.FromRgb(237, 248, 251),
            Color.FromRgb(224, 236, 244),
            Color.FromRgb(191, 211, 230),
            Color.FromRgb(179, 205, 227),
            Color.FromRgb(158, 188, 218),
            Color.FromRgb(140, 150, 198),
            Color.FromRgb(140, 107, 177),
            Color.FromRgb(136, 86, 167),
            Color.FromRgb(136, 65, 157),
            Color.FromRgb(129, 15, 124),
            Color.FromRgb(110, 1, 107),
            Color.FromRgb(77, 0, 75),
        };

        /// <summary>
        /// Qualitative, 8 entries. Asking for 10 steps returns all 8, and Extend then inserts one
        /// midpoint on each side of entry 4.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsDark = new List<Color>()
        {
            Color.FromRgb(27, 158, 119),
            Color.FromRgb(217, 95, 2),
            Color.FromRgb(117, 112, 179),
            Color.FromRgb(231, 41, 138),
            Color.FromRgb(102, 166, 30),
            Color.FromRgb(230, 171, 2),
            Color.FromRgb(166, 118, 29),
            Color.FromRgb(102, 102, 102),
        };

        /// <summary>
        /// Sequential, 13 entries. Steps above 9 still select 9 positions, and Extend pads that
        /// list afterwards; steps 11 adds one midpoint on each side of the fifth selected colour.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsGnBu = new List<Color>()
        {
            Color.FromRgb(247, 252, 240),
            Color.FromRgb(240, 249, 232),
            Color.FromRgb(224, 243, 219),
            Color.FromRgb(204, 235, 197),
            Color.FromRgb(186, 228, 188),
            Color.FromRgb(168, 221, 181),
            Color.FromRgb(123, 204, 196),
            Color.FromRgb(78, 179, 211),
            Color.FromRgb(67, 162, 202),
            Color.FromRgb(43, 140, 190),
            Color.FromRgb(8, 104, 172),
            Color.FromRgb(8, 88, 158),
            Color.FromRgb(8, 64, 129),
        };

        /// <summary>
        /// Sequential, 13 entries; steps 2 picks entries 3 and 7.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsGreens = new List<Color>()
        {
            Color.FromRgb(247, 252, 245),
            Color.FromRgb(237, 248, 233),
            Color.FromRgb(229, 245, 224),
            Color.FromRgb(199, 233, 192),
            Color.FromRgb(186, 228, 179),
            Color.FromRgb(161, 217, 155),
            Color.FromRgb(116, 196, 118),
            Color.FromRgb(65, 171, 93),
            Color.FromRgb(49, 163, 84),
            Color.FromRgb(35, 139, 69),
            Color.FromRgb(0, 109, 44),
            Color.FromRgb(0, 90, 50),
            Color.FromRgb(0, 68, 27),
        };

        /// <summary>
        /// Sequential, 13 entries. The list ends with a named colour instead of an RGB triple, but
        /// it is selected and blended like the others.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsGreys = new List<Color>()
        {
            Color.FromRgb(255, 255, 255),
            Color.FromRgb(247, 247, 247),
            Color.FromRgb(240, 240, 240),
            Color.FromRgb(217, 217, 217),
            Color.FromRgb(204, 204, 204),
            Color.FromRgb(189, 189, 189),
            Color.FromRgb(150, 150, 150),
            Color.FromRgb(115, 115, 115),
            Color.FromRgb(99, 99, 99),
            Color.FromRgb(82, 82, 82),
            Color.FromRgb(37, 37, 37),
            Color.FromRgb(37, 37, 37),
            Color.EerieBlack,
        };

        /// <summary>
        /// Six-colour Basic ramp, returned whole. Steps 9 needs 3 more colours over 5 gaps, so each
        /// gap's base share is 0 and the 3 extras go to the gaps visited first. These are the gaps
        /// between entries 2 and 3, then 3 and 4, then 1 and 2, and each gets one midpoint blend.
        /// The two outer gaps get nothing.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsMultiHue = new List<Color>()
        {
            Color.Red,
            Color.Orange,
            Color.Yellow,
            Color.FromArgb(255, 94, 255, 40),
            Color.Cyan,
            Color.Blue,
        };

        /// <summary>
        /// Sequential, 13 entries; steps 5 picks entries 1, 4, 6, 8 and 10.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsOranges = new List<Color>()
        {
            Color.FromRgb(255, 245, 235),
            Color.FromRgb(254, 237, 222),
            Color.FromRgb(254, 230, 206),
            Color.FromRgb(253, 208, 162),
            Color.FromRgb(253, 190, 133),
            Color.FromRgb(253, 174, 107),
            Color.FromRgb(253, 141, 60),
            Color.FromRgb(241, 105, 19),
            Color.FromRgb(230, 85, 13),
            Color.FromRgb(217, 72, 1),
            Color.FromRgb(166, 54, 3),
            Color.FromRgb(140, 45, 4),
            Color.FromRgb(127, 39, 4),
        };

        /// <summary>
        /// Sequential, 13 entries; steps 6 picks entries 1, 3, 5, 6, 8 and 10.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsOrRd = new List<Color>()
        {
            Color.FromRgb(255, 247, 236),
            Color.FromRgb(254, 240, 217),
            Color.FromRgb(254, 232, 200),
            Color.FromRgb(253, 212, 158),
            Color.FromRgb(253, 204, 138),
            Color.FromRgb(253, 187, 132),
            Color.FromRgb(252, 141, 89),
            Color.FromRgb(239, 101, 72),
            Color.FromRgb(227, 74, 51),
            Color.FromRgb(215, 48, 31),
            Color.FromRgb(179, 0, 0),
            Color.FromRgb(153, 0, 0),
            Color.FromRgb(127, 0, 0),
        };

        /// <summary>
        /// Qualitative, 12 entries. Steps is compared with the count, so 12 or more steps returns
        /// the whole list, and exactly 12 needs no extension.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPaired = new List<Color>()
        {
            Color.FromRgb(166, 206, 227),
            Color.FromRgb(31, 120, 180),
            Color.FromRgb(178, 223, 138),
            Color.FromRgb(51, 160, 44),
            Color.FromRgb(251, 154, 153),
            Color.FromRgb(227, 26, 28),
            Color.FromRgb(253, 191, 111),
            Color.FromRgb(255, 127, 0),
            Color.FromRgb(202, 178, 214),
            Color.FromRgb(106, 61, 154),
            Color.FromRgb(255, 255, 153),
            Color.FromRgb(177, 89, 40),
        };

        /// <summary>
        /// Qualitative, 9 entries; steps 9 returns all of them unchanged.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPastel1 = new List<Color>()
        {
            Color.FromRgb(251, 180, 174),
            Color.FromRgb(179, 205, 227),
            Color.FromRgb(204, 235, 197),
            Color.FromRgb(222, 203, 228),
            Color.FromRgb(254, 217, 166),
            Color.FromRgb(255, 255, 204),
            Color.FromRgb(229, 216, 189),
            Color.FromRgb(253, 218, 236),
            Color.FromRgb(242, 242, 242),
        };

        /// <summary>
        /// Qualitative, 8 entries; steps 2 gives only the first two.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPastel2 = new List<Color>()
        {
            Color.FromRgb(179, 226, 205),
            Color.FromRgb(253, 205, 172),
            Color.FromRgb(203, 213, 232),
            Color.FromRgb(244, 202, 228),
            Color.FromRgb(230, 245, 201),
            Color.FromRgb(255, 242, 174),
            Color.FromRgb(241, 226, 204),
            Color.FromRgb(204, 204, 204),
        };

        /// <summary>
        /// Diverging, 15 entries; steps 2 picks entries 3 and 11, which sit equally far on either
        /// side of entry 7.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPiYg = new List<Color>()
        {
            Color.FromRgb(142, 1, 82),
            Color.FromRgb(197, 27, 125),
            Color.FromRgb(208, 28, 139),
            Color.FromRgb(222, 119, 174),
            Color.FromRgb(233, 163, 201),
            Color.FromRgb(241, 182, 218),
            Color.FromRgb(253, 224, 239),
            Color.FromRgb(247, 247, 247),
            Color.FromRgb(230, 245, 208),
            Color.FromRgb(184, 225, 134),
            Color.FromRgb(161, 215, 106),
            Color.FromRgb(127, 188, 65),
            Color.FromRgb(77, 172, 38),
            Color.FromRgb(77, 146, 33),
            Color.FromRgb(39, 100, 25),
        };

        /// <summary>
        /// Diverging, 15 entries; steps 5 picks entries 2, 5, 7, 9 and 12.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPrGn = new List<Color>()
        {
            Color.FromRgb(64, 0, 75),
            Color.FromRgb(118, 42, 131),
            Color.FromRgb(123, 50, 148),
            Color.FromRgb(153, 112, 171),
            Color.FromRgb(175, 141, 195),
            Color.FromRgb(194, 165, 207),
            Color.FromRgb(231, 212, 232),
            Color.FromRgb(247, 247, 247),
            Color.FromRgb(217, 240, 211),
            Color.FromRgb(166, 219, 160),
            Color.FromRgb(127, 191, 123),
            Color.FromRgb(90, 174, 97),
            Color.FromRgb(0, 136, 55),
            Color.FromRgb(27, 120, 55),
            Color.FromRgb(0, 68, 27),
        };

        /// <summary>
        /// Sequential, 13 entries; steps 7 picks entries 1, 3, 5, 6, 7, 9 and 11.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPuBu = new List<Color>()
        {
            Color.FromRgb(255, 247, 251),
            Color.FromRgb(241, 238, 246),
            Color.FromRgb(236, 231, 242),
            Color.FromRgb(208, 209, 230),
            Color.FromRgb(189, 201, 225),
            Color.FromRgb(166, 189, 219),
            Color.FromRgb(116, 169, 207),
            Color.FromRgb(54, 144, 192),
            Color.FromRgb(43, 140, 190),
            Color.FromRgb(5, 112, 176),
            Color.FromRgb(4, 90, 141),
            Color.FromRgb(3, 78, 123),
            Color.FromRgb(2, 56, 88),
        };

        /// <summary>
        /// Sequential, 13 entries; steps 8 picks entries 0, 2, 3, 5, 6, 7, 9 and 11.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPuBuGn = new List<Color>()
        {
            Color.FromRgb(255, 247, 251),
            Color.FromRgb(246, 239, 247),
            Color.FromRgb(236, 226, 240),
            Color.FromRgb(208, 209, 230),
            Color.FromRgb(189, 201, 225),
            Color.FromRgb(166, 189, 219),
            Color.FromRgb(103, 169, 207),
            Color.FromRgb(54, 144, 192),
            Color.FromRgb(28, 144, 153),
            Color.FromRgb(2, 129, 138),
            Color.FromRgb(1, 108, 89),
            Color.FromRgb(1, 100, 80),
            Color.FromRgb(1, 70, 54),
        };

        /// <summary>
        /// Diverging, 15 entries; steps 6 picks entries 1, 4, 6, 8, 10 and 13.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPuOr = new List<Color>()
        {
            Color.FromRgb(127, 59, 8),
            Color.FromRgb(179, 88, 6),
            Color.FromRgb(230, 97, 1),
            Color.FromRgb(224, 130, 20),
            Color.FromRgb(241, 163, 64),
            Color.FromRgb(253, 184, 99),
            Color.FromRgb(254, 224, 182),
            Color.FromRgb(247, 247, 247),
            Color.FromRgb(216, 218, 235),
            Color.FromRgb(178, 171, 210),
            Color.FromRgb(153, 142, 195),
            Color.FromRgb(128, 115, 172),
            Color.FromRgb(94, 60, 153),
            Color.FromRgb(84, 39, 136),
            Color.FromRgb(45, 0, 75),
        };

        /// <summary>
        /// Sequential, 13 entries, selected by position like the other sequential ramps.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPuRd = new List<Color>()
        {
            Color.FromRgb(247, 244, 249),
            Color.FromRgb(241, 238, 246),
            Color.FromRgb(231, 225, 239),
            Color.FromRgb(212, 185, 218),
            Color.FromRgb(215, 181, 216),
            Color.FromRgb(201, 148, 199),
            Color.FromRgb(223, 101, 176),
            Color.FromRgb(231, 41, 138),
            Color.FromRgb(221, 28, 119),
            Color.FromRgb(206, 18, 86),
            Color.FromRgb(152, 0, 67),
            Color.FromRgb(145, 0, 63),
            Color.FromRgb(103, 0, 31),
        };

        /// <summary>
        /// Sequential, 13 entries, selected by position like the other sequential ramps.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsPurples = new List<Color>()
        {
            Color.FromRgb(252, 251, 253),
            Color.FromRgb(242, 240, 247),
            Color.FromRgb(239, 237, 245),
            Color.FromRgb(218, 218, 235),
            Color.FromRgb(203, 201, 226),
            Color.FromRgb(188, 189, 220),
            Color.FromRgb(158, 154, 200),
            Color.FromRgb(128, 125, 186),
            Color.FromRgb(117, 107, 177),
            Color.FromRgb(106, 81, 163),
            Color.FromRgb(84, 39, 143),
            Color.FromRgb(74, 20, 134),
            Color.FromRgb(63, 0, 125),
        };

        /// <summary>
        /// Diverging, 15 entries. The one-argument TryGetColors returns 11 of them: 0, 1, 3, 5, 6,
        /// 7, 8, 9, 11, 13 and 14.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsRdBu = new List<Color>()
        {
            Color.FromRgb(103, 0, 31),
            Color.FromRgb(178, 24, 43),
            Color.FromRgb(202, 0, 32),
            Color.FromRgb(214, 96, 77),
            Color.FromRgb(239, 138, 98),
            Color.FromRgb(244, 165, 130),
            Color.FromRgb(253, 219, 199),
            Color.FromRgb(247, 247, 247),
            Color.FromRgb(209, 229, 240),
            Color.FromRgb(146, 197, 222),
            Color.FromRgb(103, 169, 207),
            Color.FromRgb(67, 147, 195),
            Color.FromRgb(5, 113, 176),
            Color.FromRgb(33, 102, 172),
            Color.FromRgb(5, 48, 97),
        };

        /// <summary>
        /// Diverging, 15 entries; steps 4 picks entries 2, 5, 9 and 12.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsRdGy = new List<Color>()
        {
            Color.FromRgb(103, 0, 31),
            Color.FromRgb(178, 24, 43),
            Color.FromRgb(202, 0, 32),
            Color.FromRgb(214, 96, 77),
            Color.FromRgb(239, 138, 98),
            Color.FromRgb(244, 165, 130),
            Color.FromRgb(253, 219, 199),
            Color.FromRgb(255, 255, 255),
            Color.FromRgb(224, 224, 224),
            Color.FromRgb(186, 186, 186),
            Color.FromRgb(153, 153, 153),
            Color.FromRgb(135, 135, 135),
            Color.FromRgb(64, 64, 64),
            Color.FromRgb(77, 77, 77),
            Color.FromRgb(26, 26, 26),
        };

        /// <summary>
        /// Sequential, 13 entries, selected by position like the other sequential ramps.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsRdPu = new List<Color>()
        {
            Color.FromRgb(255, 247, 243),
            Color.FromRgb(254, 235, 226),
            Color.FromRgb(253, 224, 221),
            Color.FromRgb(252, 197, 192),
            Color.FromRgb(251, 180, 185),
            Color.FromRgb(250, 159, 181),
            Color.FromRgb(247, 104, 161),
            Color.FromRgb(221, 52, 151),
            Color.FromRgb(197, 27, 138),
            Color.FromRgb(174, 1, 126),
            Color.FromRgb(122, 1, 119),
            Color.FromRgb(122, 1, 119),
            Color.FromRgb(73, 0, 106),
        };

        /// <summary>
        /// Diverging, 15 entries; steps 7 picks entries 1, 4, 6, 7, 8, 10 and 13.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsRdYlBu = new List<Color>()
        {
            Color.FromRgb(165, 0, 38),
            Color.FromRgb(215, 48, 39),
            Color.FromRgb(215, 25, 28),
            Color.FromRgb(244, 109, 67),
            Color.FromRgb(252, 141, 89),
            Color.FromRgb(253, 174, 97),
            Color.FromRgb(254, 224, 144),
            Color.FromRgb(255, 255, 191),
            Color.FromRgb(224, 243, 248),
            Color.FromRgb(171, 217, 233),
            Color.FromRgb(145, 191, 219),
            Color.FromRgb(116, 173, 209),
            Color.FromRgb(44, 123, 182),
            Color.FromRgb(69, 117, 180),
            Color.FromRgb(49, 54, 149),
        };

        /// <summary>
        /// Diverging, 15 entries; steps 8 picks entries 1, 3, 5, 6, 8, 9, 11 and 13.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsRdYlGn = new List<Color>()
        {
            Color.FromRgb(165, 0, 38),
            Color.FromRgb(215, 48, 39),
            Color.FromRgb(215, 25, 28),
            Color.FromRgb(244, 109, 67),
            Color.FromRgb(252, 141, 89),
            Color.FromRgb(253, 174, 97),
            Color.FromRgb(254, 224, 139),
            Color.FromRgb(255, 255, 191),
            Color.FromRgb(217, 239, 139),
            Color.FromRgb(166, 217, 106),
            Color.FromRgb(145, 207, 96),
            Color.FromRgb(102, 189, 99),
            Color.FromRgb(26, 150, 65),
            Color.FromRgb(26, 152, 80),
            Color.FromRgb(0, 104, 55),
        };

        private static readonly IReadOnlyCollection<Color> ColorsReds = new List<Color>()
        {
            Color.FromRgb(255, 245, 240),
            Color.FromRgb(254, 229, 217),
            Color.FromRgb(254, 224, 210),
            Color.FromRgb(252, 187, 161),
            Color.FromRgb(252, 174, 145),
            Color.FromRgb(252, 146, 114),
            Color.FromRgb(251, 106, 74),
            Color.FromRgb(239, 59, 44),
            Color.FromRgb(222, 45, 38),
            Color.FromRgb(203, 24, 29),
            Color.FromRgb(165, 15, 21),
            Color.FromRgb(153, 0, 13),
            Color.FromRgb(103, 0, 13),
        };

        /// <summary>
        /// Qualitative, 9 entries; steps 2 gives the first two colours.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsSet1 = new List<Color>()
        {
            Color.FromRgb(228, 26, 28),
            Color.FromRgb(55, 126, 184),
            Color.FromRgb(77, 175, 74),
            Color.FromRgb(152, 78, 163),
            Color.FromRgb(255, 127, 0),
            Color.FromRgb(255, 255, 51),
            Color.FromRgb(166, 86, 40),
            Color.FromRgb(247, 129, 191),
            Color.FromRgb(153, 153, 153),
        };

        /// <summary>
        /// Qualitative, 8 entries; steps 9 returns all 8, and Extend adds one midpoint below entry
        /// 4.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsSet2 = new List<Color>()
        {
            Color.FromRgb(102, 194, 165),
            Color.FromRgb(252, 141, 98),
            Color.FromRgb(141, 160, 203),
            Color.FromRgb(231, 138, 195),
            Color.FromRgb(166, 216, 84),
            Color.FromRgb(255, 217, 47),
            Color.FromRgb(229, 196, 148),
            Color.FromRgb(179, 179, 179),
        };

        /// <summary>
        /// Qualitative, 12 entries, the longest of the qualitative ramps.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsSet3 = new List<Color>()
        {
            Color.FromRgb(141, 211, 199),
            Color.FromRgb(255, 255, 179),
            Color.FromRgb(190, 186, 218),
            Color.FromRgb(251, 128, 114),
            Color.FromRgb(128, 177, 211),
            Color.FromRgb(253, 180, 98),
            Color.FromRgb(179, 222, 105),
            Color.FromRgb(252, 205, 229),
            Color.FromRgb(217, 217, 217),
            Color.FromRgb(188, 128, 189),
            Color.FromRgb(204, 235, 197),
            Color.FromRgb(255, 237, 111),
        };

        /// <summary>
        /// Diverging, 15 entries. Steps 12 first selects 11 positions, then Extend adds one
        /// midpoint between the fifth and sixth selected colours.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsSpectral = new List<Color>()
        {
            Color.FromRgb(158, 1, 66),
            Color.FromRgb(213, 62, 79),
            Color.FromRgb(215, 25, 28),
            Color.FromRgb(244, 109, 67),
            Color.FromRgb(252, 141, 89),
            Color.FromRgb(253, 174, 97),
            Color.FromRgb(254, 224, 139),
            Color.FromRgb(255, 255, 191),
            Color.FromRgb(230, 245, 152),
            Color.FromRgb(171, 221, 164),
            Color.FromRgb(153, 213, 148),
            Color.FromRgb(102, 194, 165),
            Color.FromRgb(43, 131, 186),
            Color.FromRgb(50, 136, 189),
            Color.FromRgb(94, 79, 162),
        };

        /// <summary>
        /// Sequential, 13 entries; steps 9 and above use the default 9 positions.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsYlGn = new List<Color>()
        {
            Color.FromRgb(255, 255, 229),
            Color.FromRgb(255, 255, 204),
            Color.FromRgb(247, 252, 185),
            Color.FromRgb(217, 240, 163),
            Color.FromRgb(194, 230, 153),
            Color.FromRgb(173, 221, 142),
            Color.FromRgb(120, 198, 121),
            Color.FromRgb(65, 171, 93),
            Color.FromRgb(49, 163, 84),
            Color.FromRgb(35, 132, 67),
            Color.FromRgb(0, 104, 55),
            Color.FromRgb(0, 90, 50),
            Color.FromRgb(0, 69, 41),
        };

        /// <summary>
        /// Sequential, 13 entries, selected by position like the other sequential ramps.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsYlGnBu = new List<Color>()
        {
            Color.FromRgb(255, 255, 217),
            Color.FromRgb(255, 255, 204),
            Color.FromRgb(237, 248, 177),
            Color.FromRgb(199, 233, 180),
            Color.FromRgb(161, 218, 180),
            Color.FromRgb(127, 205, 187),
            Color.FromRgb(65, 182, 196),
            Color.FromRgb(29, 145, 192),
            Color.FromRgb(44, 127, 184),
            Color.FromRgb(34, 94, 168),
            Color.FromRgb(37, 52, 148),
            Color.FromRgb(12, 44, 132),
            Color.FromRgb(8, 29, 88),
        };

        /// <summary>
        /// Sequential, 13 entries, selected by position like the other sequential ramps.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsYlOrBr = new List<Color>()
        {
            Color.FromRgb(255, 255, 229),
            Color.FromRgb(255, 255, 212),
            Color.FromRgb(255, 247, 188),
            Color.FromRgb(254, 227, 145),
            Color.FromRgb(254, 217, 142),
            Color.FromRgb(254, 196, 79),
            Color.FromRgb(254, 153, 41),
            Color.FromRgb(236, 112, 20),
            Color.FromRgb(217, 95, 14),
            Color.FromRgb(204, 76, 2),
            Color.FromRgb(153, 52, 4),
            Color.FromRgb(140, 45, 4),
            Color.FromRgb(102, 37, 6),
        };

        /// <summary>
        /// Sequential, 13 entries, the last of the ramps that must stay above the name dictionary.
        /// </summary>
        private static readonly IReadOnlyCollection<Color> ColorsYlOrRd = new List<Color>()
        {
            Color.FromRgb(255, 255, 204),
            Color.FromRgb(255, 255, 178),
            Color.FromRgb(255, 237, 160),
            Color.FromRgb(254, 217, 118),
            Color.FromRgb(254, 204, 92),
            Color.FromRgb(254, 178, 76),
            Color.FromRgb(253, 141, 60),
            Color.FromRgb(252, 78, 42),
            Color.FromRgb(240, 59, 32),
            Color.FromRgb(227, 26, 28),
            Color.FromRgb(189, 0, 38),
            Color.FromRgb(177, 0, 38),
            Color.FromRgb(128, 0, 38),
        };
        #endregion Color Schemes

        /// <summary>
        /// Maps the name of each predefined color ramp to its colors.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, IReadOnlyCollection<Color>> PredefinedColorSchema = new Dictionary<string, IReadOnlyCollection<Color>>()
        {
            {"Accent", ColorsAccent},
            {"Blues", ColorsBlues},
            {"BrBG", ColorsBrBg},
            {"BuGn", ColorsBuGn},
            {"BuPu", ColorsBuPu},
            {"Dark", ColorsDark},
            {"GnBu", ColorsGnBu},
            {"Greens", ColorsGreens},
            {"Greys", ColorsGreys},
            {"Oranges", ColorsOranges},
            {"OrRd", ColorsOrRd},
            {"Paired", ColorsPaired},
            {"Pastel1", ColorsPastel1},
            {"Pastel2", ColorsPastel2},
            {"PiYG", ColorsPiYg},
            {"PRGn", ColorsPrGn},
            {"PuBu", ColorsPuBu},
            {"PuBuGn", ColorsPuBuGn},
            {"PuOr", ColorsPuOr},
            {"PuRd", ColorsPuRd},
            {"Purples", ColorsPurples},
            {"RdBu", ColorsRdBu},
            {"RdGy", ColorsRdGy},
            {"RdPu", ColorsRdPu},
            {"RdYlBu", ColorsRdYlBu},
            {"RdYlGn", ColorsRdYlGn},
            {"Reds", ColorsReds},
            {"Set1", ColorsSet1},
            {"Set2", ColorsSet2},
            {"Set3", ColorsSet3},
            {"Spectral", ColorsSpectral},
            {"YlGn", ColorsYlGn},
            {"YlGnBu", ColorsYlGnBu},
            {"YlOrBr", ColorsYlOrBr},
            {"YlOrRd", ColorsYlOrRd},
            {"MultiHue", ColorsMultiHue},
            {"BlackBlue", ColorsBlackBlue},
            {"BlackGreen", ColorsBlackGreen},
            {"BlackWhite", ColorsBlackWhite},
            {"BlackRed", ColorsBlackRed},
            {"BlueWhiteRed", ColorsBlueWhiteRed},
            {"BlueGreenRed", ColorsBlueGreenRed},
        };

        /// <summary>
        /// Maps each ramp name to a display string from the project's resources, and GetTranslation
        /// reads it. A name missing here makes GetTranslation return the name itself. Keys must
        /// match the ramp dictionary exactly, because lookups compare case-sensitively.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> PredefinedColorSchemaNames = new Dictionary<string, string>()
        {
            {"Accent", Resources.PredefinedColorRampMetadata_Accent},
            {"Blues", Resources.PredefinedColorRampMetadata_Blues},
            {"BrBG", Resources.PredefinedColorRampMetadata_BrBG},
            {"BuGn", Resources.PredefinedColorRampMetadata_BuGn},
            {"BuPu", Resources.PredefinedColorRampMetadata_BuPu},
            {"Dark", Resources.PredefinedColorRampMetadata_Dark},
            {"GnBu", Resources.PredefinedColorRampMetadata_GnBu},
            {"Greens", Resources.PredefinedColorRampMetadata_Greens},
            {"Greys", Resources.PredefinedColorRampMetadata_Greys},
            {"Oranges", Resources.PredefinedColorRampMetadata_Oranges},
            {"OrRd", Resources.PredefinedColorRampMetadata_OrRd},
            {"Paired", Resources.PredefinedColorRampMetadata_Paired},
            {"Pastel1", Resources.PredefinedColorRampMetadata_Pastel1},
            {"Pastel2", Resources.PredefinedColorRampMetadata_Pastel2},
            {"PiYG", Resources.PredefinedColorRampMetadata_PiYG},
            {"PRGn", Resources.PredefinedColorRampMetadata_PRGn},
            {"PuBu", Resources.PredefinedColorRampMetadata_PuBu},
            {"PuBuGn", Resources.PredefinedColorRampMetadata_PuBuGn},
            {"PuOr", Resources.PredefinedColorRampMetadata_PuOr},
            {"PuRd", Resources.PredefinedColorRampMetadata_PuRd},
            {"Purples", Resources.PredefinedColorRampMetadata_Purples},
            {"RdBu", Resources.PredefinedColorRampMetadata_RdBu},
            {"RdGy", Resources.PredefinedColorRampMetadata_RdGy},
            {"RdPu", Resources.PredefinedColorRampMetadata_RdPu},
            {"RdYlBu", Resources.PredefinedColorRampMetadata_RdYlBu},
            {"RdYlGn", Resources.PredefinedColorRampMetadata_RdYlGn},
            {"Reds", Resources.PredefinedColorRampMetadata_Reds},
            {"Set1", Resources.PredefinedColorRampMetadata_Set1},
            {"Set2", Resources.PredefinedColorRampMetadata_Set2},
            {"Set3", Resources.PredefinedColorRampMetadata_Set3},
            {"Spectral", Resources.PredefinedColorRampMetadata_Spectral},
            {"YlGn", Resources.PredefinedColorRampMetadata_YlGn},
            {"YlGnBu", Resources.PredefinedColorRampMetadata_YlGnBu},
            {"YlOrBr", Resources.PredefinedColorRampMetadata_YlOrBr},
            {"YlOrRd", Resources.PredefinedColorRampMetadata_YlOrRd},
            {"MultiHue", Resources.PredefinedColorRampMetadata_MultiHue},
            {"BlackBlue", Resources.PredefinedColorRampMetadata_BlackBlue},
            {"BlackGreen", Resources.PredefinedColorRampMetadata_BlackGreen},
            {"BlackWhite", Resources.PredefinedColorRampMetadata_BlackWhite},
            {"BlackRed", Resources.PredefinedColorRampMetadata_BlackRed},
            {"BlueWhiteRed", Resources.PredefinedColorRampMetadata_BlueWhiteRed},
            {"BlueGreenRed", Resources.PredefinedColorRampMetadata_BlueGreenRed },
        };

        /// <summary>
        /// Name set behind the Basic property, which returns this same instance, so a change made
        /// through the property is seen by every later caller. TryGetColors never checks this set.
        /// These names, together with BlueWhiteRed and BlueGreenRed, which belong to no set, reach
        /// its else branch and are used whole.
        /// </summary>
        private static readonly HashSet<string> BasicSchemaNames = new HashSet<string>(new string[] { "MultiHue", "BlackWhite", "BlackRed", "BlackGreen", "BlackBlue" });

        /// <summary>
        /// Diverging names. Each maps to a 15-colour ramp, matching index lists that reach up to
        /// 14, and TryGetColors consults this set through the Diverging property.
        /// </summary>
        private static readonly HashSet<string> DivergingSchemaNames = new HashSet<string>(new string[] { "BrBG", "PRGn", "PiYG", "PuOr", "RdBu", "RdGy", "RdYlBu", "RdYlGn", "Spectral" });

        /// <summary>
        /// Qualitative names. TryGetColors takes leading runs from these ramps, whose lengths range
        /// from 8 to 12.
        /// </summary>
        private static readonly HashSet<string> QualitativeSchemaNames = new HashSet<string>(new string[] { "Accent", "Dark", "Paired", "Pastel1", "Pastel2", "Set1", "Set2", "Set3" });

        /// <summary>
        /// Sequential names, each mapped to a 13-colour ramp to match index lists that reach up to
        /// 12. Membership in all four sets uses the default case-sensitive string comparison.
        /// </summary>
        private static readonly HashSet<string> SequentialSchemaNames = new HashSet<string>(new string[] { "Blues", "BuGn", "BuPu", "GnBu", "Greens", "Greys", "OrRd", "Oranges", "PuBu", "PuBuGn", "PuRd", "Purples", "RdPu", "Reds", "YlGn", "YlGnBu", "YlOrBr", "YlOrRd" });

        /// <summary>
        /// This extends a set of colors, and, when requested, generates a faux gradient between colors in an effort to satisfy the requested number ofmaps.
        /// </summary>
        /// <param name="colors">The colors to start with.</param>
        /// <param name="newLength">The new number of distinct colors to generate.  If this number is too low, no modification will occur and each color will be returned.</param>
        /// <returns>The modified list of colors._</returns>
        public static IReadOnlyCollection<Color> Extend(IReadOnlyCollection<Color> colors, int newLength)
        {
            // Checked first, because every later branch reads colors.Count.
            if (colors == null)
            {
                throw new ArgumentNullException(nameof(colors));
            }

            // Only a request below the current count returns the very same instance. An equal
            // count falls through and comes back as a new list with the same colours.
            if (newLength < colors.Count)
            {
                return colors;
            }

            // A single colour cannot be blended, so it is repeated; newLength 4 gives four copies.
            if (colors.Count == 1)
            {
                return Enumerable.Repeat(colors.First(), newLength).ToList();
            }

            // Works on a copy, so the caller's collection is not changed; each insert shifts later
            // entries right.
            var generated = colors.ToList();
            if (colors.Count == 2)
            {
                // Spacing between blend amounts over newLength - 1 gaps. newLength is at least 2
                // here, so the divisor is never zero; for newLength 5 the step is 0.25.
                var step = 1d / (newLength - 1);
                var first = colors.First();
                var second = colors.Last();

                // Inserts newLength - 2 blends at positions 1, 2 and onward, so the second colour
                // stays last. newLength 5 inserts amounts 0.25, 0.5 and 0.75.
                for (var i = 0; i < newLength - 2; i++)
                {
                    generated.Insert(i + 1, Interpolate(first, second, (i + 1) * step));
                }

                return generated;
            }

            // With three or more colours, the missing colours are spread over the Count - 1 gaps
            // between neighbours.
            var colorsNeeded = newLength - colors.Count;

            // Filling starts at the middle entry and works outward, alternating below and above;
            // Count 5 starts at index 2.
            var idxEven = colors.Count / 2;

            // Every gap gets setSizeMin blends, and the first setSizeExtra gaps visited get one
            // more. Count 4 growing to 9 needs 5 colours over 3 gaps: 1 each plus 2 extras. The
            // extras go to the gaps on either side of entry 2, so from the bottom the gaps receive
            // 1, 2 and 2.
            var setSizeMin = colorsNeeded / (colors.Count - 1);
            var setSizeExtra = colorsNeeded % (colors.Count - 1);
            // downIdx is the upper colour of the next gap below, and upIdx is the lower colour of
            // the next gap above; both start at the middle entry.
            var downIdx = idxEven;
            var upIdx = idxEven;
            // The first pass fills below the middle, and passes then alternate sides.
            var up = false;
            // Stays one more than the number of colours inserted so far. Every earlier insert lies
            // below the current upper gap, so upIdx + gendIdx is the slot just after that gap's
            // lower colour and any blends already placed in it.
            var gendIdx = 1;

            // The blends handed out across the gaps add up to exactly the colours needed, so the
            // loop ends there and visits each gap at most once.
            while (generated.Count < newLength)
            {
                // Spends one of the remaining extra blends on this gap, if any are left.
                var extra = setSizeExtra > 0 ? 1 : 0;
                if (setSizeExtra > 0)
                {
                    setSizeExtra--;
                }

                // n blends divide a gap into n + 1 equal parts; 2 blends use a step of 1/3 and
                // amounts 1/3 and 2/3.
                var step = 1d / (setSizeMin + extra + 1);
                if (up)
                {
                    // Upper side: blends run from colors[upIdx] toward colors[upIdx + 1] with
                    // growing amounts, each placed after the previous one.
                    var first = colors.ElementAt(upIdx);
                    var second = colors.ElementAt(upIdx + 1);

                    for (var i = 0; i < (setSizeMin + extra); i++)
                    {
                        generated.Insert(upIdx + gendIdx, Interpolate(first, second, (i + 1) * step));
                        gendIdx++;
                    }

                    // Moves the next upper pass one gap higher.
                    upIdx++;
                }
                else
                {
                    // Lower side: nothing has been inserted below downIdx yet, so colors[downIdx]
                    // still sits at index downIdx in the list.
                    var first = colors.ElementAt(downIdx - 1);
                    var second = colors.ElementAt(downIdx);

                    for (var i = 0; i < (setSizeMin + extra); i++)
                    {
                        // Each insert goes to the same slot and pushes earlier ones right, so
                        // amounts are produced largest first. For 2 blends, 2/3 and then 1/3
                        // leaves them ascending between the two colours.
                        generated.Insert(downIdx, Interpolate(first, second, ((setSizeMin + extra) - i) * step));
                        // Lower inserts are counted too, because they shift the upper colours
                        // right.
                        gendIdx++;
                    }

                    // Moves the next lower pass one gap further down.
                    downIdx--;
                }

                // Alternates sides so the middle gaps, which receive any extras, are filled before
                // the outer ones.
                up = !up;
            }

            return generated;
        }

        /// <summary>
        /// Returns a boolean value indicating whether the ColorBrewer has a pre-defined color palette with the supplied name.
        /// </summary>
        /// <param name="name">Name of the color ramp to check.</param>
        /// <returns>A value indicating whether the color ramp name is valid.</returns>
        public static bool IsPredefined(string name)
        {
            // Null or empty returns false before the lookup, which would throw on a null key.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Exact, case-sensitive match against the ramp dictionary, so "blues" is not found.
            return PredefinedColorSchema.ContainsKey(name);
        }

        /// <summary>
        /// Gets a palette of colors, in the event that the palette exists..
        /// </summary>
        /// <param name="name">The name of the palette to retrieve.</param>
        /// <param name="colors">When the palette exists, these colors are valid.</param>
        /// <returns>A value indicating whether or not the palette exists.</returns>
        public static bool TryGetColors(string name, out IReadOnlyCollection<Color> colors)
        {
            // int.MaxValue asks for the group's default selection without extension: 9 entries for
            // Sequential names, 11 for Diverging names, and the whole ramp for every other name.
            return TryGetColors(name, int.MaxValue, out colors);
        }

        /// <summary>
        /// Gets a palette of colors, in the event that the palette exists.  This will return a matching set of colors, if the steps value is specified.
        /// </summary>
        /// <param name="name">The name of the palette to retrieve.</param>
        /// <param name="steps">The number of steps/colors to return.</param>
        /// <param name="colors">When the palette exists, these colors are valid.</param>
        /// <returns>A value indicating whether or not the palette exists.</returns>
        public static bool TryGetColors(string name, int steps, out IReadOnlyCollection<Color> colors)
        {
            IEnumerable<int> indexSource;
            // Assigned first so that every false return leaves colors null.
            colors = null;
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            // Fewer than 2 steps returns false with colors null.
            if (steps < 2)
            {
                return false;
            }

            // The one-element array lets TryGetValue write the found ramp into a slot that the
            // Select lambda below also reads.
            var sources = new IReadOnlyCollection<Color>[1];
            if (!PredefinedColorSchema.TryGetValue(name, out sources[0]))
            {
                return false;
            }

            int sourceSize;
            // Groups are checked in this order, and a name in none of the three sets gets no index
            // list.
            if (Sequential.Contains(name))
            {
                // Sequential: positions in the 13-entry ramp, for example 2, 5 and 8 for steps 3.
                // Any steps above 9 gives the same 9 positions.
                indexSource = GetSequentialColorIndexByStepCount(steps);
            }
            else if (Diverging.Contains(name))
            {
                // Diverging: positions symmetric about entry 7 of the 15-entry ramp, for example
                // 4, 7 and 10 for steps 3. Steps above 11 give the same 11 positions.
                indexSource = GetDivergingColorIndexByStepCount(steps);
            }
            else if (Qualitative.Contains(name))
            {
                // Takes a leading run of the ramp of min(steps, Count) colours. For example, Set1
                // (9 colours) with steps 3 yields 3 colours, and with steps 12 yields 9, which
                // Extend then grows to 12.
                var idx = sources[0].Count - 1;
                // idx is the last valid position, so sourceSize becomes Count when steps exceeds
                // it and steps otherwise.
                sourceSize = idx < steps ? idx + 1 : steps;
                indexSource = Enumerable.Range(0, Math.Min(sourceSize, sources[0].Count));
            }
            else
            {
                // Basic names and names in no set are used whole.
                indexSource = null;
            }

            // Maps positions to colours lazily; the List constructor below runs the mapping.
            var colorSource = indexSource?.Select(i => sources[0].ElementAt(i));
            if (colorSource == null)
            {
                colorSource = sources[0];
            }

            // Always a fresh list, so callers never receive the static ramp itself.
            colors = new List<Color>(colorSource);

            // Can be negative for ramps used whole: MultiHue, with 6 colours, at steps 4 gives -2.
            var required = steps - colors.Count;
            // The one-argument overload stops here with the default selection.
            if (steps == int.MaxValue)
            {
                return true;
            }

            // Extend leaves the list as is when required is negative, so a ramp used whole keeps
            // all its colours even when fewer steps were asked. A positive value pads the list;
            // Set1 with steps 12 gains 3 blends.
            if (required != 0)
            {
                colors = Extend(colors, steps);
            }

            return true;
        }

        internal static string GetTranslation(string colorRampName)
        {
            // Falls back to the input itself, including null or empty, when no display string is
            // found.
            var translated = colorRampName;
            // Only names that also have a ramp are translated.
            if (!string.IsNullOrEmpty(colorRampName) && IsPredefined(colorRampName))
            {
                if (PredefinedColorSchemaNames.TryGetValue(colorRampName, out var name))
                {
                    translated = name;
                }
            }

            return translated;
        }

        /// <summary>
        /// Chooses positions in a 15-entry diverging ramp for a step count. Every list is ascending
        /// and symmetric about 7, each index i matched by 14 - i, and 7 appears only for odd
        /// counts. A count of 11 or more gets the 11-position default.
        /// </summary>
        private static IEnumerable<int> GetDivergingColorIndexByStepCount(int steps)
        {
            switch (steps)
            {
                case 1:
                    return new List<int> { 7 };
                case 2:
                    return new List<int> { 3, 11 };
                case 3:
                    return new List<int> { 4, 7, 10 };
                case 4:
                    return new List<int> { 2, 5, 9, 12 };
                case 5:
                    return new List<int> { 2, 5, 7, 9, 12 };
                case 6:
                    return new List<int> { 1, 4, 6, 8, 10, 13 };
                case 7:
                    return new List<int> { 1, 4, 6, 7, 8, 10, 13 };
                case 8:
                    return new List<int> { 1, 3, 5, 6, 8, 9, 11, 13 };
                case 9:
                    return new List<int> { 1, 3, 5, 6, 7, 8, 9, 11, 13 };
                case 10:
                    // Only counts of 10 and above reach the end entries 0 and 14.
                    return new List<int> { 0, 1, 3, 5, 6, 8, 9, 11, 13, 14 };
                default:
                    return new List<int> { 0, 1, 3, 5, 6, 7, 8, 9, 11, 13, 14 };
            }
        }

        /// <summary>
        /// Chooses positions in a 13-entry sequential ramp. The lists are ascending, so the chosen
        /// colours keep the ramp's order, and a count of 9 or more gets the 9-position default.
        /// Only counts of 8 and above use entry 0, and only the default reaches entry 12.
        /// </summary>
        private static IEnumerable<int> GetSequentialColorIndexByStepCount(int steps)
        {
            switch (steps)
            {
                case 1:
                    return new List<int> { 5 };
                case 2:
                    return new List<int> { 3, 7 };
                case 3:
                    return new List<int> { 2, 5, 8 };
                case 4:
                    return new List<int> { 1, 4, 6, 9 };
                case 5:
                    return new List<int> { 1, 4, 6, 8, 10 };
                case 6:
                    return new List<int> { 1, 3, 5, 6, 8, 10 };
                case 7:
                    return new List<int> { 1, 3, 5, 6, 7, 9, 11 };
                case 8:
                    return new List<int> { 0, 2, 3, 5, 6, 7, 9, 11 };
                default:
                    return new List<int> { 0, 2, 3, 5, 6, 7, 9, 10, 12 };
            }
        }

        /// <summary>
        /// Blends each channel, alpha included, linearly by amount, where 0 gives first and 1 gives
        /// second. Both callers pass amounts strictly between 0 and 1, so each channel stays
        /// between its two inputs.
        /// </summary>
        private static Color Interpolate(Color first, Color second, double amount)
        {
            var color = new Color();

            // The cast to byte truncates toward zero, so 0 to 255 at 0.5 gives 127. A falling
            // channel works too: 200 to 100 at 0.25 gives 175.
            color.R = (byte)(first.R + ((second.R - first.R) * amount));
            color.G = (byte)(first.G + ((second.G - first.G) * amount));
            color.B = (byte)(first.B + ((second.B - first.B) * amount));
            color.A = (byte)(first.A + ((second.A - first.A) * amount));

            return color;
        }
    }
}
