/*
 * Builds a fixed palette of 256 opaque WPF colors, one static property for each number from 0 to
 * 255, and gathers some of them into three ordered lists. Numbers 10 to 249 form a grid of 24 hue
 * groups with ten shades each. Numbers 0 to 9 hold six strong hues, black, white and two grays,
 * and 250 to 255 hold a gray ramp. Nothing is computed at run time; every value is set once by
 * static initializers, which run in the order the members appear. The three lists at the end read
 * the color properties declared above them, so what the file defines is which color sits at which
 * number and at which list position.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media.Utilities
{
    /// <summary>
    /// Static class, so callers use Colors.ColorIndexN. Its name matches
    /// System.Windows.Media.Colors. A file that imports both namespaces with using directives finds
    /// an unqualified Colors ambiguous and has to qualify it. The properties are ordered by the
    /// text of their names, not by number. ColorIndex2, for example, sits between ColorIndex199 and
    /// ColorIndex20, so a number's neighbours are usually not next to it in the source.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Black. Color.FromRgb sets alpha to 255, so this entry and every other FromRgb value in
        /// the class is fully opaque. StandardColors puts this color at position 6, after the six
        /// strong hues.
        /// </summary>
        public static Color ColorIndex0 { get; } = Color.FromRgb(r: 0, g: 0, b: 0);

        /// <summary>
        /// Same value as ColorIndex10 (255,0,0). Color is a struct compared by its channel values,
        /// so Equals, Contains and IndexOf on the lists cannot tell number 1 from number 10. The
        /// same holds for the pairs 2/50, 3/90, 4/130, 5/170, 6/210 and 7/255.
        /// </summary>
        public static Color ColorIndex1 { get; } = Color.FromRgb(r: 255, g: 0, b: 0);

        /// <summary>
        /// Starts the grid from 10 to 249. The tens part (1 to 24) picks a hue and the units digit
        /// picks a shade. Units 0 and 1 use a largest channel of 255, units 2 and 3 use 189, 4 and
        /// 5 use 129, 6 and 7 use 104, and 8 and 9 use 79. The even unit holds the pure hue and the
        /// odd unit a paler partner at the same largest channel. For example, 10 is (255,0,0), 12
        /// is (189,0,0) and 18 is (79,0,0).
        /// </summary>
        public static Color ColorIndex10 { get; } = Color.FromRgb(r: 255, g: 0, b: 0);

        /// <summary>
        /// Hue group 10. From one group to the next, one channel moves in steps of about 64 (0, 63,
        /// 127, 191, 255). Group 9 (ColorIndex90) is pure green (0,255,0), and group 10 adds 63 of
        /// blue.
        /// </summary>
        public static Color ColorIndex100 { get; } = Color.FromRgb(r: 0, g: 255, b: 63);

        /// <summary>
        /// Pale partner of ColorIndex100. Each channel is pulled from a floor of 170 toward 255.
        /// Channels that are 0 become 170, and 63 becomes 170 + 85*63/255 = 191, while the 255
        /// channel stays at 255.
        /// </summary>
        public static Color ColorIndex101 { get; } = Color.FromRgb(r: 170, g: 255, b: 191);

        /// <summary>
        /// ColorIndex100 scaled by 189/255. The 255 channel becomes 189, and 63*189/255 ≈ 46.7 is
        /// stored as 46. Each shade level keeps the hue's channel ratios but lowers the largest
        /// channel.
        /// </summary>
        public static Color ColorIndex102 { get; } = Color.FromRgb(r: 0, g: 189, b: 46);

        public static Color ColorIndex103 { get; } = Color.FromRgb(r: 126, g: 189, b: 141);

        public static Color ColorIndex104 { get; } = Color.FromRgb(r: 0, g: 129, b: 31);

        public static Color ColorIndex105 { get; } = Color.FromRgb(r: 86, g: 129, b: 96);

        public static Color ColorIndex106 { get; } = Color.FromRgb(r: 0, g: 104, b: 25);

        public static Color ColorIndex107 { get; } = Color.FromRgb(r: 69, g: 104, b: 78);

        public static Color ColorIndex108 { get; } = Color.FromRgb(r: 0, g: 79, b: 19);

        public static Color ColorIndex109 { get; } = Color.FromRgb(r: 53, g: 79, b: 59);

        /// <summary>
        /// Pale partner of ColorIndex10. The two zero channels are raised to 170, and the largest
        /// stays at 255.
        /// </summary>
        public static Color ColorIndex11 { get; } = Color.FromRgb(r: 255, g: 170, b: 170);

        public static Color ColorIndex110 { get; } = Color.FromRgb(r: 0, g: 255, b: 127);

        public static Color ColorIndex111 { get; } = Color.FromRgb(r: 170, g: 255, b: 212);

        public static Color ColorIndex112 { get; } = Color.FromRgb(r: 0, g: 189, b: 94);

        public static Color ColorIndex113 { get; } = Color.FromRgb(r: 126, g: 189, b: 157);

        public static Color ColorIndex114 { get; } = Color.FromRgb(r: 0, g: 129, b: 64);

        public static Color ColorIndex115 { get; } = Color.FromRgb(r: 86, g: 129, b: 107);

        public static Color ColorIndex116 { get; } = Color.FromRgb(r: 0, g: 104, b: 52);

        public static Color ColorIndex117 { get; } = Color.FromRgb(r: 69, g: 104, b: 86);

        public static Color ColorIndex118 { get; } = Color.FromRgb(r: 0, g: 79, b: 39);

        public static Color ColorIndex119 { get; } = Color.FromRgb(r: 53, g: 79, b: 66);

        public static Color ColorIndex12 { get; } = Color.FromRgb(r: 189, g: 0, b: 0);

        public static Color ColorIndex120 { get; } = Color.FromRgb(r: 0, g: 255, b: 191);

        public static Color ColorIndex121 { get; } = Color.FromRgb(r: 170, g: 255, b: 234);

        public static Color ColorIndex122 { get; } = Color.FromRgb(r: 0, g: 189, b: 141);

        public static Color ColorIndex123 { get; } = Color.FromRgb(r: 126, g: 189, b: 173);

        public static Color ColorIndex124 { get; } = Color.FromRgb(r: 0, g: 129, b: 96);

        public static Color ColorIndex125 { get; } = Color.FromRgb(r: 86, g: 129, b: 118);

        public static Color ColorIndex126 { get; } = Color.FromRgb(r: 0, g: 104, b: 78);

        public static Color ColorIndex127 { get; } = Color.FromRgb(r: 69, g: 104, b: 95);

        public static Color ColorIndex128 { get; } = Color.FromRgb(r: 0, g: 79, b: 59);

        public static Color ColorIndex129 { get; } = Color.FromRgb(r: 53, g: 79, b: 73);

        /// <summary>
        /// Pale partner of ColorIndex12 at level 189. The floor of 170 is scaled like the hue,
        /// 170*189/255 = 126, which gives (189,126,126). Pale and pure shades at one level share
        /// the same largest channel.
        /// </summary>
        public static Color ColorIndex13 { get; } = Color.FromRgb(r: 189, g: 126, b: 126);

        public static Color ColorIndex130 { get; } = Color.FromRgb(r: 0, g: 255, b: 255);

        public static Color ColorIndex131 { get; } = Color.FromRgb(r: 170, g: 255, b: 255);

        public static Color ColorIndex132 { get; } = Color.FromRgb(r: 0, g: 189, b: 189);

        public static Color ColorIndex133 { get; } = Color.FromRgb(r: 126, g: 189, b: 189);

        public static Color ColorIndex134 { get; } = Color.FromRgb(r: 0, g: 129, b: 129);

        public static Color ColorIndex135 { get; } = Color.FromRgb(r: 86, g: 129, b: 129);

        public static Color ColorIndex136 { get; } = Color.FromRgb(r: 0, g: 104, b: 104);

        public static Color ColorIndex137 { get; } = Color.FromRgb(r: 69, g: 104, b: 104);

        public static Color ColorIndex138 { get; } = Color.FromRgb(r: 0, g: 79, b: 79);

        public static Color ColorIndex139 { get; } = Color.FromRgb(r: 53, g: 79, b: 79);

        public static Color ColorIndex14 { get; } = Color.FromRgb(r: 129, g: 0, b: 0);

        public static Color ColorIndex140 { get; } = Color.FromRgb(r: 0, g: 191, b: 255);

        public static Color ColorIndex141 { get; } = Color.FromRgb(r: 170, g: 234, b: 255);

        public static Color ColorIndex142 { get; } = Color.FromRgb(r: 0, g: 141, b: 189);

        public static Color ColorIndex143 { get; } = Color.FromRgb(r: 126, g: 173, b: 189);

        public static Color ColorIndex144 { get; } = Color.FromRgb(r: 0, g: 96, b: 129);

        public static Color ColorIndex145 { get; } = Color.FromRgb(r: 86, g: 118, b: 129);

        public static Color ColorIndex146 { get; } = Color.FromRgb(r: 0, g: 78, b: 104);

        public static Color ColorIndex147 { get; } = Color.FromRgb(r: 69, g: 95, b: 104);

        public static Color ColorIndex148 { get; } = Color.FromRgb(r: 0, g: 59, b: 79);

        public static Color ColorIndex149 { get; } = Color.FromRgb(r: 53, g: 73, b: 79);

        public static Color ColorIndex15 { get; } = Color.FromRgb(r: 129, g: 86, b: 86);

        public static Color ColorIndex150 { get; } = Color.FromRgb(r: 0, g: 127, b: 255);

        public static Color ColorIndex151 { get; } = Color.FromRgb(r: 170, g: 212, b: 255);

        public static Color ColorIndex152 { get; } = Color.FromRgb(r: 0, g: 94, b: 189);

        public static Color ColorIndex153 { get; } = Color.FromRgb(r: 126, g: 157, b: 189);

        public static Color ColorIndex154 { get; } = Color.FromRgb(r: 0, g: 64, b: 129);

        public static Color ColorIndex155 { get; } = Color.FromRgb(r: 86, g: 107, b: 129);

        public static Color ColorIndex156 { get; } = Color.FromRgb(r: 0, g: 52, b: 104);

        public static Color ColorIndex157 { get; } = Color.FromRgb(r: 69, g: 86, b: 104);

        public static Color ColorIndex158 { get; } = Color.FromRgb(r: 0, g: 39, b: 79);

        public static Color ColorIndex159 { get; } = Color.FromRgb(r: 53, g: 66, b: 79);

        /// <summary>
        /// ColorIndex10 at level 104. The five levels 255, 189, 129, 104 and 79 drop by 66, 60, 25
        /// and 25, so the last three shades of a group are closer together than the first two.
        /// </summary>
        public static Color ColorIndex16 { get; } = Color.FromRgb(r: 104, g: 0, b: 0);

        public static Color ColorIndex160 { get; } = Color.FromRgb(r: 0, g: 63, b: 255);

        public static Color ColorIndex161 { get; } = Color.FromRgb(r: 170, g: 191, b: 255);

        public static Color ColorIndex162 { get; } = Color.FromRgb(r: 0, g: 46, b: 189);

        public static Color ColorIndex163 { get; } = Color.FromRgb(r: 126, g: 141, b: 189);

        public static Color ColorIndex164 { get; } = Color.FromRgb(r: 0, g: 31, b: 129);

        public static Color ColorIndex165 { get; } = Color.FromRgb(r: 86, g: 96, b: 129);

        public static Color ColorIndex166 { get; } = Color.FromRgb(r: 0, g: 25, b: 104);

        public static Color ColorIndex167 { get; } = Color.FromRgb(r: 69, g: 78, b: 104);

        public static Color ColorIndex168 { get; } = Color.FromRgb(r: 0, g: 19, b: 79);

        public static Color ColorIndex169 { get; } = Color.FromRgb(r: 53, g: 59, b: 79);

        public static Color ColorIndex17 { get; } = Color.FromRgb(r: 104, g: 69, b: 69);

        /// <summary>
        /// Hue group 17 is pure blue. Groups 1, 5, 9, 13, 17 and 21 land on red, yellow, green,
        /// cyan, blue and magenta. These are the same values that ColorIndex1 to ColorIndex6 hold.
        /// </summary>
        public static Color ColorIndex170 { get; } = Color.FromRgb(r: 0, g: 0, b: 255);

        public static Color ColorIndex171 { get; } = Color.FromRgb(r: 170, g: 170, b: 255);

        public static Color ColorIndex172 { get; } = Color.FromRgb(r: 0, g: 0, b: 189);

        public static Color ColorIndex173 { get; } = Color.FromRgb(r: 126, g: 126, b: 189);

        public static Color ColorIndex174 { get; } = Color.FromRgb(r: 0, g: 0, b: 129);

        public static Color ColorIndex175 { get; } = Color.FromRgb(r: 86, g: 86, b: 129);

        public static Color ColorIndex176 { get; } = Color.FromRgb(r: 0, g: 0, b: 104);

        public static Color ColorIndex177 { get; } = Color.FromRgb(r: 69, g: 69, b: 104);

        public static Color ColorIndex178 { get; } = Color.FromRgb(r: 0, g: 0, b: 79);

        public static Color ColorIndex179 { get; } = Color.FromRgb(r: 53, g: 53, b: 79);

        public static Color ColorIndex18 { get; } = Color.FromRgb(r: 79, g: 0, b: 0);

        /// <summary>
        /// After blue, the red channel rises in steps of 63, 127 and 191 through groups 18 to 20.
        /// It reaches magenta at group 21 (ColorIndex210). Blue then falls through 191, 127 and 63
        /// in groups 22 to 24, which brings the hue back near the red of group 1.
        /// </summary>
        public static Color ColorIndex180 { get; } = Color.FromRgb(r: 63, g: 0, b: 255);

        public static Color ColorIndex181 { get; } = Color.FromRgb(r: 191, g: 170, b: 255);

        public static Color ColorIndex182 { get; } = Color.FromRgb(r: 46, g: 0, b: 189);

        public static Color ColorIndex183 { get; } = Color.FromRgb(r: 141, g: 126, b: 189);

        public static Color ColorIndex184 { get; } = Color.FromRgb(r: 31, g: 0, b: 129);

        public static Color ColorIndex185 { get; } = Color.FromRgb(r: 96, g: 86, b: 129);

        public static Color ColorIndex186 { get; } = Color.FromRgb(r: 25, g: 0, b: 104);

        public static Color ColorIndex187 { get; } = Color.FromRgb(r: 78, g: 69, b: 104);

        public static Color ColorIndex188 { get; } = Color.FromRgb(r: 19, g: 0, b: 79);

        public static Color ColorIndex189 { get; } = Color.FromRgb(r: 59, g: 53, b: 79);

        public static Color ColorIndex19 { get; } = Color.FromRgb(r: 79, g: 53, b: 53);

        public static Color ColorIndex190 { get; } = Color.FromRgb(r: 127, g: 0, b: 255);

        public static Color ColorIndex191 { get; } = Color.FromRgb(r: 212, g: 170, b: 255);

        public static Color ColorIndex192 { get; } = Color.FromRgb(r: 94, g: 0, b: 189);

        public static Color ColorIndex193 { get; } = Color.FromRgb(r: 157, g: 126, b: 189);

        public static Color ColorIndex194 { get; } = Color.FromRgb(r: 64, g: 0, b: 129);

        public static Color ColorIndex195 { get; } = Color.FromRgb(r: 107, g: 86, b: 129);

        public static Color ColorIndex196 { get; } = Color.FromRgb(r: 52, g: 0, b: 104);

        public static Color ColorIndex197 { get; } = Color.FromRgb(r: 86, g: 69, b: 104);

        public static Color ColorIndex198 { get; } = Color.FromRgb(r: 39, g: 0, b: 79);

        public static Color ColorIndex199 { get; } = Color.FromRgb(r: 66, g: 53, b: 79);

        /// <summary>
        /// Yellow, the same value as ColorIndex50. StandardColors holds it at position 1.
        /// </summary>
        public static Color ColorIndex2 { get; } = Color.FromRgb(r: 255, g: 255, b: 0);

        /// <summary>
        /// Hue group 2. Green rises to 63, and groups 3 and 4 raise it to 127 and 191. Group 5
        /// (ColorIndex50) reaches full yellow.
        /// </summary>
        public static Color ColorIndex20 { get; } = Color.FromRgb(r: 255, g: 63, b: 0);

        public static Color ColorIndex200 { get; } = Color.FromRgb(r: 191, g: 0, b: 255);

        public static Color ColorIndex201 { get; } = Color.FromRgb(r: 234, g: 170, b: 255);

        public static Color ColorIndex202 { get; } = Color.FromRgb(r: 141, g: 0, b: 189);

        public static Color ColorIndex203 { get; } = Color.FromRgb(r: 173, g: 126, b: 189);

        public static Color ColorIndex204 { get; } = Color.FromRgb(r: 96, g: 0, b: 129);

        public static Color ColorIndex205 { get; } = Color.FromRgb(r: 118, g: 86, b: 129);

        public static Color ColorIndex206 { get; } = Color.FromRgb(r: 78, g: 0, b: 104);

        public static Color ColorIndex207 { get; } = Color.FromRgb(r: 95, g: 69, b: 104);

        public static Color ColorIndex208 { get; } = Color.FromRgb(r: 59, g: 0, b: 79);

        public static Color ColorIndex209 { get; } = Color.FromRgb(r: 73, g: 53, b: 79);

        public static Color ColorIndex21 { get; } = Color.FromRgb(r: 255, g: 191, b: 170);

        public static Color ColorIndex210 { get; } = Color.FromRgb(r: 255, g: 0, b: 255);

        public static Color ColorIndex211 { get; } = Color.FromRgb(r: 255, g: 170, b: 255);

        public static Color ColorIndex212 { get; } = Color.FromRgb(r: 189, g: 0, b: 189);

        public static Color ColorIndex213 { get; } = Color.FromRgb(r: 189, g: 126, b: 189);

        /// <summary>
        /// In the 210 group at level 129, this number holds the pale value (129,86,129), with 86 =
        /// 170*129/255. ColorIndex215 holds the pure value (129,0,129), which is the reverse of the
        /// even-pure, odd-pale order of the other pairs. MainColors lists 215 before 214, so the
        /// list keeps its pure-then-pale order at that spot.
        /// </summary>
        public static Color ColorIndex214 { get; } = Color.FromRgb(r: 129, g: 86, b: 129);

        public static Color ColorIndex215 { get; } = Color.FromRgb(r: 129, g: 0, b: 129);

        public static Color ColorIndex216 { get; } = Color.FromRgb(r: 104, g: 0, b: 104);

        public static Color ColorIndex217 { get; } = Color.FromRgb(r: 104, g: 69, b: 104);

        public static Color ColorIndex218 { get; } = Color.FromRgb(r: 79, g: 0, b: 79);

        public static Color ColorIndex219 { get; } = Color.FromRgb(r: 79, g: 53, b: 79);

        public static Color ColorIndex22 { get; } = Color.FromRgb(r: 189, g: 46, b: 0);

        public static Color ColorIndex220 { get; } = Color.FromRgb(r: 255, g: 0, b: 191);

        public static Color ColorIndex221 { get; } = Color.FromRgb(r: 255, g: 170, b: 234);

        public static Color ColorIndex222 { get; } = Color.FromRgb(r: 189, g: 0, b: 141);

        public static Color ColorIndex223 { get; } = Color.FromRgb(r: 189, g: 126, b: 173);

        public static Color ColorIndex224 { get; } = Color.FromRgb(r: 129, g: 0, b: 96);

        public static Color ColorIndex225 { get; } = Color.FromRgb(r: 129, g: 86, b: 118);

        public static Color ColorIndex226 { get; } = Color.FromRgb(r: 104, g: 0, b: 78);

        public static Color ColorIndex227 { get; } = Color.FromRgb(r: 104, g: 69, b: 95);

        public static Color ColorIndex228 { get; } = Color.FromRgb(r: 79, g: 0, b: 59);

        public static Color ColorIndex229 { get; } = Color.FromRgb(r: 79, g: 53, b: 73);

        /// <summary>
        /// Pale partner of ColorIndex22, worked from ColorIndex21 (255,191,170) scaled to level
        /// 189. 191*189/255 ≈ 141.6 is stored as 141, and 170*189/255 = 126.
        /// </summary>
        public static Color ColorIndex23 { get; } = Color.FromRgb(r: 189, g: 141, b: 126);

        public static Color ColorIndex230 { get; } = Color.FromRgb(r: 255, g: 0, b: 127);

        public static Color ColorIndex231 { get; } = Color.FromRgb(r: 255, g: 170, b: 212);

        public static Color ColorIndex232 { get; } = Color.FromRgb(r: 189, g: 0, b: 94);

        public static Color ColorIndex233 { get; } = Color.FromRgb(r: 189, g: 126, b: 157);

        public static Color ColorIndex234 { get; } = Color.FromRgb(r: 129, g: 0, b: 64);

        public static Color ColorIndex235 { get; } = Color.FromRgb(r: 129, g: 86, b: 107);

        public static Color ColorIndex236 { get; } = Color.FromRgb(r: 104, g: 0, b: 52);

        public static Color ColorIndex237 { get; } = Color.FromRgb(r: 104, g: 69, b: 86);

        public static Color ColorIndex238 { get; } = Color.FromRgb(r: 79, g: 0, b: 39);

        public static Color ColorIndex239 { get; } = Color.FromRgb(r: 79, g: 53, b: 66);

        public static Color ColorIndex24 { get; } = Color.FromRgb(r: 129, g: 31, b: 0);

        public static Color ColorIndex240 { get; } = Color.FromRgb(r: 255, g: 0, b: 63);

        public static Color ColorIndex241 { get; } = Color.FromRgb(r: 255, g: 170, b: 191);

        public static Color ColorIndex242 { get; } = Color.FromRgb(r: 189, g: 0, b: 46);

        public static Color ColorIndex243 { get; } = Color.FromRgb(r: 189, g: 126, b: 141);

        public static Color ColorIndex244 { get; } = Color.FromRgb(r: 129, g: 0, b: 31);

        public static Color ColorIndex245 { get; } = Color.FromRgb(r: 129, g: 86, b: 96);

        public static Color ColorIndex246 { get; } = Color.FromRgb(r: 104, g: 0, b: 25);

        public static Color ColorIndex247 { get; } = Color.FromRgb(r: 104, g: 69, b: 78);

        public static Color ColorIndex248 { get; } = Color.FromRgb(r: 79, g: 0, b: 19);

        public static Color ColorIndex249 { get; } = Color.FromRgb(r: 79, g: 53, b: 59);

        public static Color ColorIndex25 { get; } = Color.FromRgb(r: 129, g: 96, b: 86);

        /// <summary>
        /// Numbers 250 to 255 form a gray ramp with equal channels: 51, 80, 105, 130, 190 and 255.
        /// Only 251 to 254 are in BasicColors, so 250 and 255 can only be reached through their
        /// properties.
        /// </summary>
        public static Color ColorIndex250 { get; } = Color.FromRgb(r: 51, g: 51, b: 51);

        public static Color ColorIndex251 { get; } = Color.FromRgb(r: 80, g: 80, b: 80);

        public static Color ColorIndex252 { get; } = Color.FromRgb(r: 105, g: 105, b: 105);

        public static Color ColorIndex253 { get; } = Color.FromRgb(r: 130, g: 130, b: 130);

        public static Color ColorIndex254 { get; } = Color.FromRgb(r: 190, g: 190, b: 190);

        /// <summary>
        /// White, the same value as ColorIndex7. Equality-based lookups cannot tell the two apart.
        /// </summary>
        public static Color ColorIndex255 { get; } = Color.FromRgb(r: 255, g: 255, b: 255);

        public static Color ColorIndex26 { get; } = Color.FromRgb(r: 104, g: 25, b: 0);

        public static Color ColorIndex27 { get; } = Color.FromRgb(r: 104, g: 78, b: 69);

        public static Color ColorIndex28 { get; } = Color.FromRgb(r: 79, g: 19, b: 0);

        public static Color ColorIndex29 { get; } = Color.FromRgb(r: 79, g: 59, b: 53);

        /// <summary>
        /// Green, the same value as ColorIndex90. StandardColors holds it at position 2.
        /// </summary>
        public static Color ColorIndex3 { get; } = Color.FromRgb(r: 0, g: 255, b: 0);

        public static Color ColorIndex30 { get; } = Color.FromRgb(r: 255, g: 127, b: 0);

        public static Color ColorIndex31 { get; } = Color.FromRgb(r: 255, g: 212, b: 170);

        public static Color ColorIndex32 { get; } = Color.FromRgb(r: 189, g: 94, b: 0);

        public static Color ColorIndex33 { get; } = Color.FromRgb(r: 189, g: 157, b: 126);

        public static Color ColorIndex34 { get; } = Color.FromRgb(r: 129, g: 64, b: 0);

        public static Color ColorIndex35 { get; } = Color.FromRgb(r: 129, g: 107, b: 86);

        public static Color ColorIndex36 { get; } = Color.FromRgb(r: 104, g: 52, b: 0);

        public static Color ColorIndex37 { get; } = Color.FromRgb(r: 104, g: 86, b: 69);

        public static Color ColorIndex38 { get; } = Color.FromRgb(r: 79, g: 39, b: 0);

        public static Color ColorIndex39 { get; } = Color.FromRgb(r: 79, g: 66, b: 53);

        public static Color ColorIndex4 { get; } = Color.FromRgb(r: 0, g: 255, b: 255);

        public static Color ColorIndex40 { get; } = Color.FromRgb(r: 255, g: 191, b: 0);

        public static Color ColorIndex41 { get; } = Color.FromRgb(r: 255, g: 234, b: 170);

        public static Color ColorIndex42 { get; } = Color.FromRgb(r: 189, g: 141, b: 0);

        public static Color ColorIndex43 { get; } = Color.FromRgb(r: 189, g: 173, b: 126);

        public static Color ColorIndex44 { get; } = Color.FromRgb(r: 129, g: 96, b: 0);

        public static Color ColorIndex45 { get; } = Color.FromRgb(r: 129, g: 118, b: 86);

        public static Color ColorIndex46 { get; } = Color.FromRgb(r: 104, g: 78, b: 0);

        public static Color ColorIndex47 { get; } = Color.FromRgb(r: 104, g: 95, b: 69);

        public static Color ColorIndex48 { get; } = Color.FromRgb(r: 79, g: 59, b: 0);

        public static Color ColorIndex49 { get; } = Color.FromRgb(r: 79, g: 73, b: 53);

        public static Color ColorIndex5 { get; } = Color.FromRgb(r: 0, g: 0, b: 255);

        public static Color ColorIndex50 { get; } = Color.FromRgb(r: 255, g: 255, b: 0);

        public static Color ColorIndex51 { get; } = Color.FromRgb(r: 255, g: 255, b: 170);

        public static Color ColorIndex52 { get; } = Color.FromRgb(r: 189, g: 189, b: 0);

        public static Color ColorIndex53 { get; } = Color.FromRgb(r: 189, g: 189, b: 126);

        public static Color ColorIndex54 { get; } = Color.FromRgb(r: 129, g: 129, b: 0);

        public static Color ColorIndex55 { get; } = Color.FromRgb(r: 129, g: 129, b: 86);

        public static Color ColorIndex56 { get; } = Color.FromRgb(r: 104, g: 104, b: 0);

        public static Color ColorIndex57 { get; } = Color.FromRgb(r: 104, g: 104, b: 69);

        public static Color ColorIndex58 { get; } = Color.FromRgb(r: 79, g: 79, b: 0);

        public static Color ColorIndex59 { get; } = Color.FromRgb(r: 79, g: 79, b: 53);

        public static Color ColorIndex6 { get; } = Color.FromRgb(r: 255, g: 0, b: 255);

        public static Color ColorIndex60 { get; } = Color.FromRgb(r: 191, g: 255, b: 0);

        public static Color ColorIndex61 { get; } = Color.FromRgb(r: 234, g: 255, b: 170);

        public static Color ColorIndex62 { get; } = Color.FromRgb(r: 141, g: 189, b: 0);

        public static Color ColorIndex63 { get; } = Color.FromRgb(r: 173, g: 189, b: 126);

        public static Color ColorIndex64 { get; } = Color.FromRgb(r: 96, g: 129, b: 0);

        public static Color ColorIndex65 { get; } = Color.FromRgb(r: 118, g: 129, b: 86);

        public static Color ColorIndex66 { get; } = Color.FromRgb(r: 78, g: 104, b: 0);

        public static Color ColorIndex67 { get; } = Color.FromRgb(r: 95, g: 104, b: 69);

        public static Color ColorIndex68 { get; } = Color.FromRgb(r: 59, g: 79, b: 0);

        public static Color ColorIndex69 { get; } = Color.FromRgb(r: 73, g: 79, b: 53);

        /// <summary>
        /// White. StandardColors holds it last, at position 9, after black and the two grays.
        /// </summary>
        public static Color ColorIndex7 { get; } = Color.FromRgb(r: 255, g: 255, b: 255);

        public static Color ColorIndex70 { get; } = Color.FromRgb(r: 127, g: 255, b: 0);

        public static Color ColorIndex71 { get; } = Color.FromRgb(r: 212, g: 255, b: 170);

        public static Color ColorIndex72 { get; } = Color.FromRgb(r: 94, g: 189, b: 0);

        public static Color ColorIndex73 { get; } = Color.FromRgb(r: 157, g: 189, b: 126);

        public static Color ColorIndex74 { get; } = Color.FromRgb(r: 64, g: 129, b: 0);

        public static Color ColorIndex75 { get; } = Color.FromRgb(r: 107, g: 129, b: 86);

        public static Color ColorIndex76 { get; } = Color.FromRgb(r: 52, g: 104, b: 0);

        public static Color ColorIndex77 { get; } = Color.FromRgb(r: 86, g: 104, b: 69);

        public static Color ColorIndex78 { get; } = Color.FromRgb(r: 39, g: 79, b: 0);

        public static Color ColorIndex79 { get; } = Color.FromRgb(r: 66, g: 79, b: 53);

        /// <summary>
        /// Dark gray at 65 on each channel. It is not one of the 250–255 ramp values. In
        /// StandardColors it follows black, so positions 6 to 9 run from dark to light: 0, 65, 128,
        /// 255.
        /// </summary>
        public static Color ColorIndex8 { get; } = Color.FromRgb(r: 65, g: 65, b: 65);

        public static Color ColorIndex80 { get; } = Color.FromRgb(r: 63, g: 255, b: 0);

        public static Color ColorIndex81 { get; } = Color.FromRgb(r: 191, g: 255, b: 170);

        public static Color ColorIndex82 { get; } = Color.FromRgb(r: 46, g: 189, b: 0);

        public static Color ColorIndex83 { get; } = Color.FromRgb(r: 141, g: 189, b: 126);

        public static Color ColorIndex84 { get; } = Color.FromRgb(r: 31, g: 129, b: 0);

        public static Color ColorIndex85 { get; } = Color.FromRgb(r: 96, g: 129, b: 86);

        public static Color ColorIndex86 { get; } = Color.FromRgb(r: 25, g: 104, b: 0);

        public static Color ColorIndex87 { get; } = Color.FromRgb(r: 78, g: 104, b: 69);

        public static Color ColorIndex88 { get; } = Color.FromRgb(r: 19, g: 79, b: 0);

        public static Color ColorIndex89 { get; } = Color.FromRgb(r: 59, g: 79, b: 53);

        /// <summary>
        /// Middle gray at 128 on each channel. It fills position 8 of StandardColors, between
        /// ColorIndex8 and white.
        /// </summary>
        public static Color ColorIndex9 { get; } = Color.FromRgb(r: 128, g: 128, b: 128);

        public static Color ColorIndex90 { get; } = Color.FromRgb(r: 0, g: 255, b: 0);

        public static Color ColorIndex91 { get; } = Color.FromRgb(r: 170, g: 255, b: 170);

        public static Color ColorIndex92 { get; } = Color.FromRgb(r: 0, g: 189, b: 0);

        public static Color ColorIndex93 { get; } = Color.FromRgb(r: 126, g: 189, b: 126);

        public static Color ColorIndex94 { get; } = Color.FromRgb(r: 0, g: 129, b: 0);

        public static Color ColorIndex95 { get; } = Color.FromRgb(r: 86, g: 129, b: 86);

        public static Color ColorIndex96 { get; } = Color.FromRgb(r: 0, g: 104, b: 0);

        public static Color ColorIndex97 { get; } = Color.FromRgb(r: 69, g: 104, b: 69);

        public static Color ColorIndex98 { get; } = Color.FromRgb(r: 0, g: 79, b: 0);

        public static Color ColorIndex99 { get; } = Color.FromRgb(r: 53, g: 79, b: 53);

        /// <summary>
        /// Holds 28 entries. Positions 0 to 23 hold the pure color of each hue group in hue order:
        /// position k holds ColorIndex(10*(k+1)), so position 4 is ColorIndex50, yellow. Positions
        /// 24 to 27 hold the grays 251 to 254 from dark to light. Static initializers run in text
        /// order, so this list and the two below must stay after every ColorIndex property they
        /// read. Moved above them, they would capture the default Color, with all channels and
        /// alpha at 0.
        /// </summary>
        public static IList<Color> BasicColors { get; } = new List<Color>
        {
            ColorIndex10, ColorIndex20, ColorIndex30, ColorIndex40, ColorIndex50,
            ColorIndex60, ColorIndex70, ColorIndex80, ColorIndex90, ColorIndex100,
            ColorIndex110, ColorIndex120, ColorIndex130, ColorIndex140, ColorIndex150,
            ColorIndex160, ColorIndex170, ColorIndex180, ColorIndex190, ColorIndex200,
            ColorIndex210, ColorIndex220, ColorIndex230, ColorIndex240, ColorIndex251,
            ColorIndex252, ColorIndex253, ColorIndex254
        };

        /// <summary>
        /// Holds 240 entries, each grid number from 10 to 249 once. Position p holds
        /// ColorIndex(p+10), except that positions 204 and 205 hold 215 and then 214. The list
        /// reads group by group, ten shades per group, brightest first, alternating pure and pale.
        /// Each list getter returns the same List built once, so an Add, Remove or index set by one
        /// caller changes it for all callers. The ColorIndex properties stay unchanged, since Color
        /// values are copied into the list.
        /// </summary>
        public static IList<Color> MainColors { get; } = new List<Color>
        {
            ColorIndex10, ColorIndex11, ColorIndex12, ColorIndex13, ColorIndex14, ColorIndex15, ColorIndex16, ColorIndex17, ColorIndex18,
            ColorIndex19, ColorIndex20, ColorIndex21, ColorIndex22, ColorIndex23, ColorIndex24, ColorIndex25, ColorIndex26, ColorIndex27,
            ColorIndex28, ColorIndex29, ColorIndex30, ColorIndex31, ColorIndex32, ColorIndex33, ColorIndex34, ColorIndex35, ColorIndex36,
            ColorIndex37, ColorIndex38, ColorIndex39, ColorIndex40, ColorIndex41, ColorIndex42, ColorIndex43, ColorIndex44, ColorIndex45,
            ColorIndex46, ColorIndex47, ColorIndex48, ColorIndex49, ColorIndex50, ColorIndex51, ColorIndex52, ColorIndex53, ColorIndex54,
            ColorIndex55, ColorIndex56, ColorIndex57, ColorIndex58, ColorIndex59, ColorIndex60, ColorIndex61, ColorIndex62, ColorIndex63,
            ColorIndex64, ColorIndex65, ColorIndex66, ColorIndex67, ColorIndex68, ColorIndex69, ColorIndex70, ColorIndex71, ColorIndex72,
            ColorIndex73, ColorIndex74, ColorIndex75, ColorIndex76, ColorIndex77, ColorIndex78, ColorIndex79, ColorIndex80, ColorIndex81,
            ColorIndex82, ColorIndex83, ColorIndex84, ColorIndex85, ColorIndex86, ColorIndex87, ColorIndex88, ColorIndex89, ColorIndex90,
            ColorIndex91, ColorIndex92, ColorIndex93, ColorIndex94, ColorIndex95, ColorIndex96, ColorIndex97, ColorIndex98, ColorIndex99,
            ColorIndex100, ColorIndex101, ColorIndex102, ColorIndex103, ColorIndex104, ColorIndex105, ColorIndex106, ColorIndex107,
            ColorIndex108, ColorIndex109, ColorIndex110, ColorIndex111, ColorIndex112, ColorIndex113, ColorIndex114, ColorIndex115,
            ColorIndex116, ColorIndex117, ColorIndex118, ColorIndex119, ColorIndex120, ColorIndex121, ColorIndex122, ColorIndex123,
            ColorIndex124, ColorIndex125, ColorIndex126, ColorIndex127, ColorIndex128, ColorIndex129, ColorIndex130, ColorIndex131,
            ColorIndex132, ColorIndex133, ColorIndex134, ColorIndex135, ColorIndex136, ColorIndex137, ColorIndex138, ColorIndex139,
            ColorIndex140, ColorIndex141, ColorIndex142, ColorIndex143, ColorIndex144, ColorIndex145, ColorIndex146, ColorIndex147,
            ColorIndex148, ColorIndex149, ColorIndex150, ColorIndex151, ColorIndex152, ColorIndex153, ColorIndex154, ColorIndex155,
            ColorIndex156, ColorIndex157, ColorIndex158, ColorIndex159, ColorIndex160, ColorIndex161, ColorIndex162, ColorIndex163,
            ColorIndex164, ColorIndex165, ColorIndex166, ColorIndex167, ColorIndex168, ColorIndex169, ColorIndex170, ColorIndex171,
            ColorIndex172, ColorIndex173, ColorIndex174, ColorIndex175, ColorIndex176, ColorIndex177, ColorIndex178, ColorIndex179,
            ColorIndex180, ColorIndex181, ColorIndex182, ColorIndex183, ColorIndex184, ColorIndex185, ColorIndex186, ColorIndex187,
            ColorIndex188, ColorIndex189, ColorIndex190, ColorIndex191, ColorIndex192, ColorIndex193, ColorIndex194, ColorIndex195,
            ColorIndex196, ColorIndex197, ColorIndex198, ColorIndex199, ColorIndex200, ColorIndex201, ColorIndex202, ColorIndex203,
            ColorIndex204, ColorIndex205, ColorIndex206, ColorIndex207, ColorIndex208, ColorIndex209, ColorIndex210, ColorIndex211,
            ColorIndex212, ColorIndex213, ColorIndex215, ColorIndex214, ColorIndex216, ColorIndex217, ColorIndex218, ColorIndex219,
            ColorIndex220, ColorIndex221, ColorIndex222, ColorIndex223, ColorIndex224, ColorIndex225, ColorIndex226, ColorIndex227,
            ColorIndex228, ColorIndex229, ColorIndex230, ColorIndex231, ColorIndex232, ColorIndex233, ColorIndex234, ColorIndex235,
            ColorIndex236, ColorIndex237, ColorIndex238, ColorIndex239, ColorIndex240, ColorIndex241, ColorIndex242, ColorIndex243,
            ColorIndex244, ColorIndex245, ColorIndex246, ColorIndex247, ColorIndex248, ColorIndex249
        };

        /// <summary>
        /// Holds 10 entries. The six strong hues come first in the order of numbers 1 to 6, then
        /// numbers 0, 8, 9 and 7 from black to white. By value, the first six equal BasicColors
        /// positions 0, 4, 8, 12, 16 and 20.
        /// </summary>
        public static IList<Color> StandardColors { get; } = new List<Color>
        {
            ColorIndex1, ColorIndex2, ColorIndex3, ColorIndex4, ColorIndex5,
            ColorIndex6, ColorIndex0, ColorIndex8, ColorIndex9, ColorIndex7
        };
    }
}
