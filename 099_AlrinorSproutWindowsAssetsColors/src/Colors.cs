/*
 * Defines a fixed palette of 256 opaque WPF colors, numbered 0 to 255, each held in a static
 * readonly field and returned by a matching ColorIndex property, plus three lists that group them.
 * BasicColors holds the 24 hue-wheel colors at every tenth index from 10 to 240. MainColors holds
 * indices 10 to 249 in numeric order, and StandardColors holds indices 0 to 9 in a fixed
 * non-numeric order. The lists copy field values while the class is statically initialized, and C#
 * runs those initializers from top to bottom, so each field must be declared above any list that
 * names it. A private reflection helper maps a color back to the name of a ColorIndex property
 * that holds it.
 */
namespace Alrinor.Sprout.Windows.Assets.Colors
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Media;

    #endregion

    public static class Colors
    {
        #region Private Members
        #region Ordered

        /// <summary>
        /// The tens indices from 10 to 240 form a 24-step hue wheel in which each step moves one
        /// channel by 63 or 64. For example, 10 (255,0,0) becomes 20 (255,63,0), then 30 and 40,
        /// then yellow at 50 (255,255,0). Red, yellow, green, cyan, blue and magenta fall four
        /// steps apart, at 10, 50, 90, 130, 170 and 210. These fields are sorted by name as text,
        /// so 100 follows 10; that order has no effect because each initializer only calls
        /// Color.FromRgb and reads no other field.
        /// </summary>
        private static readonly Color ColorIndexField10 = Color.FromRgb(255, 0, 0);
        /// <summary>
        /// Index 100 starts the green-to-cyan quarter of the wheel: green stays at 255 while blue
        /// climbs 63, 127, 191 and 255 from 100 to 130.
        /// </summary>
        private static readonly Color ColorIndexField100 = Color.FromRgb(0, 255, 63);
        private static readonly Color ColorIndexField110 = Color.FromRgb(0, 255, 127);
        private static readonly Color ColorIndexField120 = Color.FromRgb(0, 255, 191);
        /// <summary>
        /// Index 130 is cyan with the same channels as ColorIndexField4, so equality cannot tell
        /// the two apart; from 140 to 170 green falls by 64 per step while blue holds at 255.
        /// </summary>
        private static readonly Color ColorIndexField130 = Color.FromRgb(0, 255, 255);
        private static readonly Color ColorIndexField140 = Color.FromRgb(0, 191, 255);
        private static readonly Color ColorIndexField150 = Color.FromRgb(0, 127, 255);
        private static readonly Color ColorIndexField160 = Color.FromRgb(0, 63, 255);
        /// <summary>
        /// Index 170 is pure blue, equal to ColorIndexField5; from 180 onward red rises again
        /// toward magenta.
        /// </summary>
        private static readonly Color ColorIndexField170 = Color.FromRgb(0, 0, 255);
        /// <summary>
        /// Index 180 adds red 63 to pure blue; its tint 181 (191,170,255) moves each channel two
        /// thirds of the way to 255, giving 63 + 128 = 191 for red and 0 + 170 = 170 for green.
        /// </summary>
        private static readonly Color ColorIndexField180 = Color.FromRgb(63, 0, 255);
        private static readonly Color ColorIndexField190 = Color.FromRgb(127, 0, 255);
        /// <summary>
        /// Index 20 is the first step off pure red; its dimmer shades at 22, 24, 26 and 28 keep
        /// green roughly in proportion to red, with green at 46, 31, 25 and 19 against red at 189,
        /// 129, 104 and 79.
        /// </summary>
        private static readonly Color ColorIndexField20 = Color.FromRgb(255, 63, 0);
        private static readonly Color ColorIndexField200 = Color.FromRgb(191, 0, 255);
        /// <summary>
        /// Index 210 is magenta, equal to ColorIndexField6; after it blue falls by 64 per step back
        /// toward red.
        /// </summary>
        private static readonly Color ColorIndexField210 = Color.FromRgb(255, 0, 255);
        private static readonly Color ColorIndexField220 = Color.FromRgb(255, 0, 191);
        private static readonly Color ColorIndexField230 = Color.FromRgb(255, 0, 127);
        /// <summary>
        /// Index 240 (255,0,63) is the last wheel step; one more drop of 63 in blue would land back
        /// on the channels of index 10.
        /// </summary>
        private static readonly Color ColorIndexField240 = Color.FromRgb(255, 0, 63);
        private static readonly Color ColorIndexField30 = Color.FromRgb(255, 127, 0);
        private static readonly Color ColorIndexField40 = Color.FromRgb(255, 191, 0);
        /// <summary>
        /// Index 50 is yellow, equal to ColorIndexField2; from 60 to 90 red falls while green holds
        /// at 255.
        /// </summary>
        private static readonly Color ColorIndexField50 = Color.FromRgb(255, 255, 0);
        private static readonly Color ColorIndexField60 = Color.FromRgb(191, 255, 0);
        private static readonly Color ColorIndexField70 = Color.FromRgb(127, 255, 0);
        private static readonly Color ColorIndexField80 = Color.FromRgb(63, 255, 0);
        /// <summary>
        /// Index 90 is pure green, equal to ColorIndexField3, and sits at position 8 of
        /// BasicColors, counting from 0.
        /// </summary>
        private static readonly Color ColorIndexField90 = Color.FromRgb(0, 255, 0);
        #endregion
        #region Unordered
        /// <summary>
        /// Lists the 24 wheel colors in numeric index order 10, 20, ... 240, not in the name order
        /// used by the declarations above, so index 10k sits at position k - 1; for example, 90 is
        /// at position 8. Each entry is read when this initializer runs, so every referenced field
        /// must be declared earlier in the class. A field moved below this point would still hold
        /// the default Color value here. The list stores copies of the struct values, so replacing
        /// an entry leaves the field and its ColorIndex property unchanged.
        /// </summary>
        private static readonly IList<Color> BasicColorsField = new List<Color>
        {
            ColorIndexField10,
            ColorIndexField20,
            ColorIndexField30,
            ColorIndexField40,
            ColorIndexField50,
            ColorIndexField60,
            ColorIndexField70,
            ColorIndexField80,
            ColorIndexField90,
            ColorIndexField100,
            ColorIndexField110,
            ColorIndexField120,
            ColorIndexField130,
            ColorIndexField140,
            ColorIndexField150,
            ColorIndexField160,
            ColorIndexField170,
            ColorIndexField180,
            ColorIndexField190,
            ColorIndexField200,
            ColorIndexField210,
            ColorIndexField220,
            ColorIndexField230,
            ColorIndexField240
        };
        /// <summary>
        /// Index 0 is black, and no other field in the palette has these channels; of the three
        /// lists, only StandardColors includes it, at position 6.
        /// </summary>
        private static readonly Color ColorIndexField0 = Color.FromRgb(0, 0, 0);
        /// <summary>
        /// Index 1 holds the same red as ColorIndexField10. The two are equal as Color values, so a
        /// lookup by color cannot separate them, and GetColorName returns whichever of the two
        /// properties reflection lists first.
        /// </summary>
        private static readonly Color ColorIndexField1 = Color.FromRgb(255, 0, 0);
        /// <summary>
        /// The nine entries after each tens index hold variations of that hue. Offset 1 moves every
        /// channel of the tens color two thirds of the way to 255, then rounds. For example, from
        /// 100 (0,255,63), red becomes 0 + 170 = 170 and blue becomes 63 + 128 = 191, giving 101
        /// (170,255,191).
        /// </summary>
        private static readonly Color ColorIndexField101 = Color.FromRgb(170, 255, 191);
        /// <summary>
        /// Even offsets 2, 4, 6 and 8 dim the hue to peaks 189, 129, 104 and 79, with the other
        /// channels scaled along. Here green is 189 and blue is 46, close to 63 × 189 / 255 = 46.7.
        /// </summary>
        private static readonly Color ColorIndexField102 = Color.FromRgb(0, 189, 46);
        /// <summary>
        /// Odd offsets 3, 5, 7 and 9 take the even shade just before them and move each channel two
        /// thirds of the way to that shade's peak. From 102 (0,189,46), red becomes 0 + 126 = 126
        /// and blue becomes 46 + 95.3, about 141, giving (126,189,141).
        /// </summary>
        private static readonly Color ColorIndexField103 = Color.FromRgb(126, 189, 141);
        private static readonly Color ColorIndexField104 = Color.FromRgb(0, 129, 31);
        private static readonly Color ColorIndexField105 = Color.FromRgb(86, 129, 96);
        private static readonly Color ColorIndexField106 = Color.FromRgb(0, 104, 25);
        private static readonly Color ColorIndexField107 = Color.FromRgb(69, 104, 78);
        private static readonly Color ColorIndexField108 = Color.FromRgb(0, 79, 19);
        private static readonly Color ColorIndexField109 = Color.FromRgb(53, 79, 59);
        /// <summary>
        /// Index 11 is the offset-1 tint of red: both zero channels rise two thirds of the way to
        /// 255, which is 170, while red stays at 255.
        /// </summary>
        private static readonly Color ColorIndexField11 = Color.FromRgb(255, 170, 170);
        /// <summary>
        /// Index 111 comes from 110 (0,255,127): red rises to 170, and blue 127 + 85.3 rounds to
        /// 212.
        /// </summary>
        private static readonly Color ColorIndexField111 = Color.FromRgb(170, 255, 212);
        private static readonly Color ColorIndexField112 = Color.FromRgb(0, 189, 94);
        private static readonly Color ColorIndexField113 = Color.FromRgb(126, 189, 157);
        private static readonly Color ColorIndexField114 = Color.FromRgb(0, 129, 64);
        private static readonly Color ColorIndexField115 = Color.FromRgb(86, 129, 107);
        private static readonly Color ColorIndexField116 = Color.FromRgb(0, 104, 52);
        private static readonly Color ColorIndexField117 = Color.FromRgb(69, 104, 86);
        private static readonly Color ColorIndexField118 = Color.FromRgb(0, 79, 39);
        private static readonly Color ColorIndexField119 = Color.FromRgb(53, 79, 66);
        /// <summary>
        /// Index 12 is red dimmed to peak 189, the first of the shades 12, 14, 16 and 18, whose red
        /// steps down through 189, 129, 104 and 79.
        /// </summary>
        private static readonly Color ColorIndexField12 = Color.FromRgb(189, 0, 0);
        /// <summary>
        /// Index 121 comes from 120 (0,255,191): blue 191 + 42.7 = 233.7 is stored as 234, so this
        /// tint step rounds to the nearest value rather than dropping the fraction.
        /// </summary>
        private static readonly Color ColorIndexField121 = Color.FromRgb(170, 255, 234);
        private static readonly Color ColorIndexField122 = Color.FromRgb(0, 189, 141);
        private static readonly Color ColorIndexField123 = Color.FromRgb(126, 189, 173);
        private static readonly Color ColorIndexField124 = Color.FromRgb(0, 129, 96);
        private static readonly Color ColorIndexField125 = Color.FromRgb(86, 129, 118);
        private static readonly Color ColorIndexField126 = Color.FromRgb(0, 104, 78);
        private static readonly Color ColorIndexField127 = Color.FromRgb(69, 104, 95);
        private static readonly Color ColorIndexField128 = Color.FromRgb(0, 79, 59);
        private static readonly Color ColorIndexField129 = Color.FromRgb(53, 79, 73);
        /// <summary>
        /// Index 13 moves the zero channels of 12 two thirds of the way to 189, giving 126; the
        /// same step gives 86 for index 15 from peak 129.
        /// </summary>
        private static readonly Color ColorIndexField13 = Color.FromRgb(189, 126, 126);
        private static readonly Color ColorIndexField131 = Color.FromRgb(170, 255, 255);
        private static readonly Color ColorIndexField132 = Color.FromRgb(0, 189, 189);
        private static readonly Color ColorIndexField133 = Color.FromRgb(126, 189, 189);
        private static readonly Color ColorIndexField134 = Color.FromRgb(0, 129, 129);
        private static readonly Color ColorIndexField135 = Color.FromRgb(86, 129, 129);
        private static readonly Color ColorIndexField136 = Color.FromRgb(0, 104, 104);
        private static readonly Color ColorIndexField137 = Color.FromRgb(69, 104, 104);
        private static readonly Color ColorIndexField138 = Color.FromRgb(0, 79, 79);
        private static readonly Color ColorIndexField139 = Color.FromRgb(53, 79, 79);
        private static readonly Color ColorIndexField14 = Color.FromRgb(129, 0, 0);
        private static readonly Color ColorIndexField141 = Color.FromRgb(170, 234, 255);
        private static readonly Color ColorIndexField142 = Color.FromRgb(0, 141, 189);
        private static readonly Color ColorIndexField143 = Color.FromRgb(126, 173, 189);
        private static readonly Color ColorIndexField144 = Color.FromRgb(0, 96, 129);
        private static readonly Color ColorIndexField145 = Color.FromRgb(86, 118, 129);
        private static readonly Color ColorIndexField146 = Color.FromRgb(0, 78, 104);
        private static readonly Color ColorIndexField147 = Color.FromRgb(69, 95, 104);
        private static readonly Color ColorIndexField148 = Color.FromRgb(0, 59, 79);
        private static readonly Color ColorIndexField149 = Color.FromRgb(53, 73, 79);
        private static readonly Color ColorIndexField15 = Color.FromRgb(129, 86, 86);
        private static readonly Color ColorIndexField151 = Color.FromRgb(170, 212, 255);
        private static readonly Color ColorIndexField152 = Color.FromRgb(0, 94, 189);
        private static readonly Color ColorIndexField153 = Color.FromRgb(126, 157, 189);
        private static readonly Color ColorIndexField154 = Color.FromRgb(0, 64, 129);
        private static readonly Color ColorIndexField155 = Color.FromRgb(86, 107, 129);
        private static readonly Color ColorIndexField156 = Color.FromRgb(0, 52, 104);
        private static readonly Color ColorIndexField157 = Color.FromRgb(69, 86, 104);
        private static readonly Color ColorIndexField158 = Color.FromRgb(0, 39, 79);
        private static readonly Color ColorIndexField159 = Color.FromRgb(53, 66, 79);
        private static readonly Color ColorIndexField16 = Color.FromRgb(104, 0, 0);
        private static readonly Color ColorIndexField161 = Color.FromRgb(170, 191, 255);
        private static readonly Color ColorIndexField162 = Color.FromRgb(0, 46, 189);
        private static readonly Color ColorIndexField163 = Color.FromRgb(126, 141, 189);
        private static readonly Color ColorIndexField164 = Color.FromRgb(0, 31, 129);
        private static readonly Color ColorIndexField165 = Color.FromRgb(86, 96, 129);
        private static readonly Color ColorIndexField166 = Color.FromRgb(0, 25, 104);
        private static readonly Color ColorIndexField167 = Color.FromRgb(69, 78, 104);
        private static readonly Color ColorIndexField168 = Color.FromRgb(0, 19, 79);
        private static readonly Color ColorIndexField169 = Color.FromRgb(53, 59, 79);
        /// <summary>
        /// Index 17 comes from 16 (104,0,0): 104 × 2 / 3 is about 69.3, stored as 69 in both green
        /// and blue.
        /// </summary>
        private static readonly Color ColorIndexField17 = Color.FromRgb(104, 69, 69);
        private static readonly Color ColorIndexField171 = Color.FromRgb(170, 170, 255);
        private static readonly Color ColorIndexField172 = Color.FromRgb(0, 0, 189);
        private static readonly Color ColorIndexField173 = Color.FromRgb(126, 126, 189);
        private static readonly Color ColorIndexField174 = Color.FromRgb(0, 0, 129);
        private static readonly Color ColorIndexField175 = Color.FromRgb(86, 86, 129);
        private static readonly Color ColorIndexField176 = Color.FromRgb(0, 0, 104);
        private static readonly Color ColorIndexField177 = Color.FromRgb(69, 69, 104);
        private static readonly Color ColorIndexField178 = Color.FromRgb(0, 0, 79);
        private static readonly Color ColorIndexField179 = Color.FromRgb(53, 53, 79);
        private static readonly Color ColorIndexField18 = Color.FromRgb(79, 0, 0);
        private static readonly Color ColorIndexField181 = Color.FromRgb(191, 170, 255);
        private static readonly Color ColorIndexField182 = Color.FromRgb(46, 0, 189);
        private static readonly Color ColorIndexField183 = Color.FromRgb(141, 126, 189);
        private static readonly Color ColorIndexField184 = Color.FromRgb(31, 0, 129);
        private static readonly Color ColorIndexField185 = Color.FromRgb(96, 86, 129);
        private static readonly Color ColorIndexField186 = Color.FromRgb(25, 0, 104);
        private static readonly Color ColorIndexField187 = Color.FromRgb(78, 69, 104);
        private static readonly Color ColorIndexField188 = Color.FromRgb(19, 0, 79);
        private static readonly Color ColorIndexField189 = Color.FromRgb(59, 53, 79);
        /// <summary>
        /// Index 19 comes from 18 (79,0,0): 79 × 2 / 3 is about 52.7, stored as 53.
        /// </summary>
        private static readonly Color ColorIndexField19 = Color.FromRgb(79, 53, 53);
        private static readonly Color ColorIndexField191 = Color.FromRgb(212, 170, 255);
        private static readonly Color ColorIndexField192 = Color.FromRgb(94, 0, 189);
        private static readonly Color ColorIndexField193 = Color.FromRgb(157, 126, 189);
        private static readonly Color ColorIndexField194 = Color.FromRgb(64, 0, 129);
        private static readonly Color ColorIndexField195 = Color.FromRgb(107, 86, 129);
        private static readonly Color ColorIndexField196 = Color.FromRgb(52, 0, 104);
        private static readonly Color ColorIndexField197 = Color.FromRgb(86, 69, 104);
        private static readonly Color ColorIndexField198 = Color.FromRgb(39, 0, 79);
        private static readonly Color ColorIndexField199 = Color.FromRgb(66, 53, 79);
        /// <summary>
        /// Index 2 is yellow, the same value as ColorIndexField50.
        /// </summary>
        private static readonly Color ColorIndexField2 = Color.FromRgb(255, 255, 0);
        private static readonly Color ColorIndexField201 = Color.FromRgb(234, 170, 255);
        private static readonly Color ColorIndexField202 = Color.FromRgb(141, 0, 189);
        private static readonly Color ColorIndexField203 = Color.FromRgb(173, 126, 189);
        private static readonly Color ColorIndexField204 = Color.FromRgb(96, 0, 129);
        private static readonly Color ColorIndexField205 = Color.FromRgb(118, 86, 129);
        private static readonly Color ColorIndexField206 = Color.FromRgb(78, 0, 104);
        private static readonly Color ColorIndexField207 = Color.FromRgb(95, 69, 104);
        private static readonly Color ColorIndexField208 = Color.FromRgb(59, 0, 79);
        private static readonly Color ColorIndexField209 = Color.FromRgb(73, 53, 79);
        private static readonly Color ColorIndexField21 = Color.FromRgb(255, 191, 170);
        private static readonly Color ColorIndexField211 = Color.FromRgb(255, 170, 255);
        private static readonly Color ColorIndexField212 = Color.FromRgb(189, 0, 189);
        private static readonly Color ColorIndexField213 = Color.FromRgb(189, 126, 189);
        private static readonly Color ColorIndexField214 = Color.FromRgb(129, 0, 129);
        private static readonly Color ColorIndexField215 = Color.FromRgb(129, 86, 129);
        private static readonly Color ColorIndexField216 = Color.FromRgb(104, 0, 104);
        private static readonly Color ColorIndexField217 = Color.FromRgb(104, 69, 104);
        private static readonly Color ColorIndexField218 = Color.FromRgb(79, 0, 79);
        private static readonly Color ColorIndexField219 = Color.FromRgb(79, 53, 79);
        private static readonly Color ColorIndexField22 = Color.FromRgb(189, 46, 0);
        private static readonly Color ColorIndexField221 = Color.FromRgb(255, 170, 234);
        private static readonly Color ColorIndexField222 = Color.FromRgb(189, 0, 141);
        private static readonly Color ColorIndexField223 = Color.FromRgb(189, 126, 173);
        private static readonly Color ColorIndexField224 = Color.FromRgb(129, 0, 96);
        private static readonly Color ColorIndexField225 = Color.FromRgb(129, 86, 118);
        private static readonly Color ColorIndexField226 = Color.FromRgb(104, 0, 78);
        private static readonly Color ColorIndexField227 = Color.FromRgb(104, 69, 95);
        private static readonly Color ColorIndexField228 = Color.FromRgb(79, 0, 59);
        private static readonly Color ColorIndexField229 = Color.FromRgb(79, 53, 73);
        /// <summary>
        /// Index 23 comes from 22 (189,46,0): green 46 + (189 - 46) × 2 / 3, about 141.3, becomes
        /// 141, and blue 0 becomes 126.
        /// </summary>
        private static readonly Color ColorIndexField23 = Color.FromRgb(189, 141, 126);
        private static readonly Color ColorIndexField231 = Color.FromRgb(255, 170, 212);
        private static readonly Color ColorIndexField232 = Color.FromRgb(189, 0, 94);
        private static readonly Color ColorIndexField233 = Color.FromRgb(189, 126, 157);
        private static readonly Color ColorIndexField234 = Color.FromRgb(129, 0, 64);
        private static readonly Color ColorIndexField235 = Color.FromRgb(129, 86, 107);
        private static readonly Color ColorIndexField236 = Color.FromRgb(104, 0, 52);
        private static readonly Color ColorIndexField237 = Color.FromRgb(104, 69, 86);
        private static readonly Color ColorIndexField238 = Color.FromRgb(79, 0, 39);
        private static readonly Color ColorIndexField239 = Color.FromRgb(79, 53, 66);
        private static readonly Color ColorIndexField24 = Color.FromRgb(129, 31, 0);
        private static readonly Color ColorIndexField241 = Color.FromRgb(255, 170, 191);
        private static readonly Color ColorIndexField242 = Color.FromRgb(189, 0, 46);
        private static readonly Color ColorIndexField243 = Color.FromRgb(189, 126, 141);
        private static readonly Color ColorIndexField244 = Color.FromRgb(129, 0, 31);
        private static readonly Color ColorIndexField245 = Color.FromRgb(129, 86, 96);
        private static readonly Color ColorIndexField246 = Color.FromRgb(104, 0, 25);
        private static readonly Color ColorIndexField247 = Color.FromRgb(104, 69, 78);
        private static readonly Color ColorIndexField248 = Color.FromRgb(79, 0, 19);
        private static readonly Color ColorIndexField249 = Color.FromRgb(79, 53, 59);
        /// <summary>
        /// Index 25 comes from 24 (129,31,0): green 31 + 98 × 2 / 3, about 96.3, becomes 96, and
        /// blue 0 + 86 gives 86.
        /// </summary>
        private static readonly Color ColorIndexField25 = Color.FromRgb(129, 96, 86);
        /// <summary>
        /// Indices 250 to 255 form a grey ramp with 51, 80, 105, 130, 190 and 255 on every channel.
        /// None of the three lists includes them, so code can reach them only through their
        /// ColorIndex properties or through GetColorName.
        /// </summary>
        private static readonly Color ColorIndexField250 = Color.FromRgb(51, 51, 51);
        private static readonly Color ColorIndexField251 = Color.FromRgb(80, 80, 80);
        private static readonly Color ColorIndexField252 = Color.FromRgb(105, 105, 105);
        private static readonly Color ColorIndexField253 = Color.FromRgb(130, 130, 130);
        private static readonly Color ColorIndexField254 = Color.FromRgb(190, 190, 190);
        /// <summary>
        /// Index 255 is white, equal to ColorIndexField7, another pair that a lookup by color
        /// cannot separate.
        /// </summary>
        private static readonly Color ColorIndexField255 = Color.FromRgb(255, 255, 255);
        private static readonly Color ColorIndexField26 = Color.FromRgb(104, 25, 0);
        private static readonly Color ColorIndexField27 = Color.FromRgb(104, 78, 69);
        private static readonly Color ColorIndexField28 = Color.FromRgb(79, 19, 0);
        private static readonly Color ColorIndexField29 = Color.FromRgb(79, 59, 53);
        /// <summary>
        /// Index 3 is pure green, equal to ColorIndexField90.
        /// </summary>
        private static readonly Color ColorIndexField3 = Color.FromRgb(0, 255, 0);
        private static readonly Color ColorIndexField31 = Color.FromRgb(255, 212, 170);
        private static readonly Color ColorIndexField32 = Color.FromRgb(189, 94, 0);
        private static readonly Color ColorIndexField33 = Color.FromRgb(189, 157, 126);
        private static readonly Color ColorIndexField34 = Color.FromRgb(129, 64, 0);
        private static readonly Color ColorIndexField35 = Color.FromRgb(129, 107, 86);
        private static readonly Color ColorIndexField36 = Color.FromRgb(104, 52, 0);
        private static readonly Color ColorIndexField37 = Color.FromRgb(104, 86, 69);
        private static readonly Color ColorIndexField38 = Color.FromRgb(79, 39, 0);
        private static readonly Color ColorIndexField39 = Color.FromRgb(79, 66, 53);
        /// <summary>
        /// Index 4 is cyan, equal to ColorIndexField130.
        /// </summary>
        private static readonly Color ColorIndexField4 = Color.FromRgb(0, 255, 255);
        /// <summary>
        /// Index 41 comes from 40 (255,191,0): green 191 + 42.7 rounds to 234, and blue rises from
        /// 0 to 170.
        /// </summary>
        private static readonly Color ColorIndexField41 = Color.FromRgb(255, 234, 170);
        private static readonly Color ColorIndexField42 = Color.FromRgb(189, 141, 0);
        private static readonly Color ColorIndexField43 = Color.FromRgb(189, 173, 126);
        private static readonly Color ColorIndexField44 = Color.FromRgb(129, 96, 0);
        private static readonly Color ColorIndexField45 = Color.FromRgb(129, 118, 86);
        /// <summary>
        /// Index 46 (104,78,0) keeps green at three quarters of red, the same ratio as 191 to 255
        /// in index 40.
        /// </summary>
        private static readonly Color ColorIndexField46 = Color.FromRgb(104, 78, 0);
        private static readonly Color ColorIndexField47 = Color.FromRgb(104, 95, 69);
        private static readonly Color ColorIndexField48 = Color.FromRgb(79, 59, 0);
        private static readonly Color ColorIndexField49 = Color.FromRgb(79, 73, 53);
        /// <summary>
        /// Index 5 is pure blue, equal to ColorIndexField170.
        /// </summary>
        private static readonly Color ColorIndexField5 = Color.FromRgb(0, 0, 255);
        private static readonly Color ColorIndexField51 = Color.FromRgb(255, 255, 170);
        private static readonly Color ColorIndexField52 = Color.FromRgb(189, 189, 0);
        private static readonly Color ColorIndexField53 = Color.FromRgb(189, 189, 126);
        private static readonly Color ColorIndexField54 = Color.FromRgb(129, 129, 0);
        private static readonly Color ColorIndexField55 = Color.FromRgb(129, 129, 86);
        private static readonly Color ColorIndexField56 = Color.FromRgb(104, 104, 0);
        private static readonly Color ColorIndexField57 = Color.FromRgb(104, 104, 69);
        private static readonly Color ColorIndexField58 = Color.FromRgb(79, 79, 0);
        private static readonly Color ColorIndexField59 = Color.FromRgb(79, 79, 53);
        /// <summary>
        /// Index 6 is magenta, equal to ColorIndexField210. Indices 1 to 6 therefore repeat the
        /// wheel colors at 10, 50, 90, 130, 170 and 210, in that order.
        /// </summary>
        private static readonly Color ColorIndexField6 = Color.FromRgb(255, 0, 255);
        private static readonly Color ColorIndexField61 = Color.FromRgb(234, 255, 170);
        private static readonly Color ColorIndexField62 = Color.FromRgb(141, 189, 0);
        private static readonly Color ColorIndexField63 = Color.FromRgb(173, 189, 126);
        private static readonly Color ColorIndexField64 = Color.FromRgb(96, 129, 0);
        private static readonly Color ColorIndexField65 = Color.FromRgb(118, 129, 86);
        private static readonly Color ColorIndexField66 = Color.FromRgb(78, 104, 0);
        private static readonly Color ColorIndexField67 = Color.FromRgb(95, 104, 69);
        private static readonly Color ColorIndexField68 = Color.FromRgb(59, 79, 0);
        private static readonly Color ColorIndexField69 = Color.FromRgb(73, 79, 53);
        /// <summary>
        /// Index 7 is white, equal to ColorIndexField255, and is the last entry of StandardColors.
        /// </summary>
        private static readonly Color ColorIndexField7 = Color.FromRgb(255, 255, 255);
        private static readonly Color ColorIndexField71 = Color.FromRgb(212, 255, 170);
        private static readonly Color ColorIndexField72 = Color.FromRgb(94, 189, 0);
        private static readonly Color ColorIndexField73 = Color.FromRgb(157, 189, 126);
        private static readonly Color ColorIndexField74 = Color.FromRgb(64, 129, 0);
        private static readonly Color ColorIndexField75 = Color.FromRgb(107, 129, 86);
        private static readonly Color ColorIndexField76 = Color.FromRgb(52, 104, 0);
        private static readonly Color ColorIndexField77 = Color.FromRgb(86, 104, 69);
        private static readonly Color ColorIndexField78 = Color.FromRgb(39, 79, 0);
        private static readonly Color ColorIndexField79 = Color.FromRgb(66, 79, 53);
        /// <summary>
        /// Index 8 is a dark grey at 65 per channel, and index 9 is a middle grey at 128; neither
        /// value appears in the 250 to 255 ramp.
        /// </summary>
        private static readonly Color ColorIndexField8 = Color.FromRgb(65, 65, 65);
        private static readonly Color ColorIndexField81 = Color.FromRgb(191, 255, 170);
        private static readonly Color ColorIndexField82 = Color.FromRgb(46, 189, 0);
        private static readonly Color ColorIndexField83 = Color.FromRgb(141, 189, 126);
        private static readonly Color ColorIndexField84 = Color.FromRgb(31, 129, 0);
        private static readonly Color ColorIndexField85 = Color.FromRgb(96, 129, 86);
        private static readonly Color ColorIndexField86 = Color.FromRgb(25, 104, 0);
        private static readonly Color ColorIndexField87 = Color.FromRgb(78, 104, 69);
        private static readonly Color ColorIndexField88 = Color.FromRgb(19, 79, 0);
        private static readonly Color ColorIndexField89 = Color.FromRgb(59, 79, 53);
        private static readonly Color ColorIndexField9 = Color.FromRgb(128, 128, 128);
        private static readonly Color ColorIndexField91 = Color.FromRgb(170, 255, 170);
        private static readonly Color ColorIndexField92 = Color.FromRgb(0, 189, 0);
        private static readonly Color ColorIndexField93 = Color.FromRgb(126, 189, 126);
        private static readonly Color ColorIndexField94 = Color.FromRgb(0, 129, 0);
        private static readonly Color ColorIndexField95 = Color.FromRgb(86, 129, 86);
        private static readonly Color ColorIndexField96 = Color.FromRgb(0, 104, 0);
        private static readonly Color ColorIndexField97 = Color.FromRgb(69, 104, 69);
        private static readonly Color ColorIndexField98 = Color.FromRgb(0, 79, 0);
        private static readonly Color ColorIndexField99 = Color.FromRgb(53, 79, 53);
        /// <summary>
        /// Lists indices 10 to 249 in numeric order, 240 entries, so index n in that range sits at
        /// position n - 10; for example, ColorIndexField23 is at position 13. Indices 0 to 9 and
        /// 250 to 255 are left out. Like BasicColorsField, this initializer depends on every named
        /// field being declared above it, because static initializers run top to bottom.
        /// </summary>
        private static readonly IList<Color> MainColorsField = new List<Color>
        {
            ColorIndexField10,
            ColorIndexField11,
            ColorIndexField12,
            ColorIndexField13,
            ColorIndexField14,
            ColorIndexField15,
            ColorIndexField16,
            ColorIndexField17,
            ColorIndexField18,
            ColorIndexField19,
            ColorIndexField20,
            ColorIndexField21,
            ColorIndexField22,
            ColorIndexField23,
            ColorIndexField24,
            ColorIndexField25,
            ColorIndexField26,
            ColorIndexField27,
            ColorIndexField28,
            ColorIndexField29,
            ColorIndexField30,
            ColorIndexField31,
            ColorIndexField32,
            ColorIndexField33,
            ColorIndexField34,
            ColorIndexField35,
            ColorIndexField36,
            ColorIndexField37,
            ColorIndexField38,
            ColorIndexField39,
            ColorIndexField40,
            ColorIndexField41,
            ColorIndexField42,
            ColorIndexField43,
            ColorIndexField44,
            ColorIndexField45,
            ColorIndexField46,
            ColorIndexField47,
            ColorIndexField48,
            ColorIndexField49,
            ColorIndexField50,
            ColorIndexField51,
            ColorIndexField52,
            ColorIndexField53,
            ColorIndexField54,
            ColorIndexField55,
            ColorIndexField56,
            ColorIndexField57,
            ColorIndexField58,
            ColorIndexField59,
            ColorIndexField60,
            ColorIndexField61,
            ColorIndexField62,
            ColorIndexField63,
            ColorIndexField64,
            ColorIndexField65,
            ColorIndexField66,
            ColorIndexField67,
            ColorIndexField68,
            ColorIndexField69,
            ColorIndexField70,
            ColorIndexField71,
            ColorIndexField72,
            ColorIndexField73,
            ColorIndexField74,
            ColorIndexField75,
            ColorIndexField76,
            ColorIndexField77,
            ColorIndexField78,
            ColorIndexField79,
            ColorIndexField80,
            ColorIndexField81,
            ColorIndexField82,
            ColorIndexField83,
            ColorIndexField84,
            ColorIndexField85,
            ColorIndexField86,
            ColorIndexField87,
            ColorIndexField88,
            ColorIndexField89,
            ColorIndexField90,
            ColorIndexField91,
            ColorIndexField92,
            ColorIndexField93,
            ColorIndexField94,
            ColorIndexField95,
            ColorIndexField96,
            ColorIndexField97,
            ColorIndexField98,
            ColorIndexField99,
            ColorIndexField100,
            ColorIndexField101,
            ColorIndexField102,
            ColorIndexField103,
            ColorIndexField104,
            ColorIndexField105,
            ColorIndexField106,
            ColorIndexField107,
            ColorIndexField108,
            ColorIndexField109,
            ColorIndexField110,
            ColorIndexField111,
            ColorIndexField112,
            ColorIndexField113,
            ColorIndexField114,
            ColorIndexField115,
            ColorIndexField116,
            ColorIndexField117,
            ColorIndexField118,
            ColorIndexField119,
            ColorIndexField120,
            ColorIndexField121,
            ColorIndexField122,
            ColorIndexField123,
            ColorIndexField124,
            ColorIndexField125,
            ColorIndexField126,
            ColorIndexField127,
            ColorIndexField128,
            ColorIndexField129,
            ColorIndexField130,
            ColorIndexField131,
            ColorIndexField132,
            ColorIndexField133,
            ColorIndexField134,
            ColorIndexField135,
            ColorIndexField136,
            ColorIndexField137,
            ColorIndexField138,
            ColorIndexField139,
            ColorIndexField140,
            ColorIndexField141,
            ColorIndexField142,
            ColorIndexField143,
            ColorIndexField144,
            ColorIndexField145,
            ColorIndexField146,
            ColorIndexField147,
            ColorIndexField148,
            ColorIndexField149,
            ColorIndexField150,
            ColorIndexField151,
            ColorIndexField152,
            ColorIndexField153,
            ColorIndexField154,
            ColorIndexField155,
            ColorIndexField156,
            ColorIndexField157,
            ColorIndexField158,
            ColorIndexField159,
            ColorIndexField160,
            ColorIndexField161,
            ColorIndexField162,
            ColorIndexField163,
            ColorIndexField164,
            ColorIndexField165,
            ColorIndexField166,
            ColorIndexField167,
            ColorIndexField168,
            ColorIndexField169,
            ColorIndexField170,
            ColorIndexField171,
            ColorIndexField172,
            ColorIndexField173,
            ColorIndexField174,
            ColorIndexField175,
            ColorIndexField176,
            ColorIndexField177,
            ColorIndexField178,
            ColorIndexField179,
            ColorIndexField180,
            ColorIndexField181,
            ColorIndexField182,
            ColorIndexField183,
            ColorIndexField184,
            ColorIndexField185,
            ColorIndexField186,
            ColorIndexField187,
            ColorIndexField188,
            ColorIndexField189,
            ColorIndexField190,
            ColorIndexField191,
            ColorIndexField192,
            ColorIndexField193,
            ColorIndexField194,
            ColorIndexField195,
            ColorIndexField196,
            ColorIndexField197,
            ColorIndexField198,
            ColorIndexField199,
            ColorIndexField200,
            ColorIndexField201,
            ColorIndexField202,
            ColorIndexField203,
            ColorIndexField204,
            ColorIndexField205,
            ColorIndexField206,
            ColorIndexField207,
            ColorIndexField208,
            ColorIndexField209,
            ColorIndexField210,
            ColorIndexField211,
            ColorIndexField212,
            ColorIndexField213,
            ColorIndexField214,
            ColorIndexField215,
            ColorIndexField216,
            ColorIndexField217,
            ColorIndexField218,
            ColorIndexField219,
            ColorIndexField220,
            ColorIndexField221,
            ColorIndexField222,
            ColorIndexField223,
            ColorIndexField224,
            ColorIndexField225,
            ColorIndexField226,
            ColorIndexField227,
            ColorIndexField228,
            ColorIndexField229,
            ColorIndexField230,
            ColorIndexField231,
            ColorIndexField232,
            ColorIndexField233,
            ColorIndexField234,
            ColorIndexField235,
            ColorIndexField236,
            ColorIndexField237,
            ColorIndexField238,
            ColorIndexField239,
            ColorIndexField240,
            ColorIndexField241,
            ColorIndexField242,
            ColorIndexField243,
            ColorIndexField244,
            ColorIndexField245,
            ColorIndexField246,
            ColorIndexField247,
            ColorIndexField248,
            ColorIndexField249
        };
        /// <summary>
        /// Holds the ten low indices in the order 1 to 6, then 0, 8, 9 and 7, so black follows
        /// magenta and white comes last. Position i is therefore not index i; for example, position
        /// 0 holds ColorIndexField1 and position 6 holds ColorIndexField0.
        /// </summary>
        private static readonly IList<Color> StandardColorsField = new List<Color>
        {
            ColorIndexField1,
            ColorIndexField2,
            ColorIndexField3,
            ColorIndexField4,
            ColorIndexField5,
            ColorIndexField6,
            ColorIndexField0,
            ColorIndexField8,
            ColorIndexField9,
            ColorIndexField7
        };
        #endregion
        #endregion
        #region public members
        /// <summary>
        /// Returns the shared list object itself, not a copy. An Add, Remove or element assignment
        /// made through it is seen by every later reader of BasicColors for the rest of the
        /// process.
        /// </summary>
        public static IList<Color> BasicColors => BasicColorsField;

        /// <summary>
        /// Each ColorIndex property returns its field's value; Color is a struct, so callers
        /// receive a copy and cannot change the palette through it. GetColorName finds names by
        /// scanning these properties, so renaming or removing one changes what it can return.
        /// </summary>
        public static Color ColorIndex0 => ColorIndexField0;

        /// <summary>
        /// Returns the same value as ColorIndex10, so a reverse lookup by value may report either
        /// name.
        /// </summary>
        public static Color ColorIndex1 => ColorIndexField1;

        /// <summary>
        /// Also the first entry of both BasicColors and MainColors.
        /// </summary>
        public static Color ColorIndex10 => ColorIndexField10;

        public static Color ColorIndex100 => ColorIndexField100;

        public static Color ColorIndex101 => ColorIndexField101;

        public static Color ColorIndex102 => ColorIndexField102;

        public static Color ColorIndex103 => ColorIndexField103;

        public static Color ColorIndex104 => ColorIndexField104;

        public static Color ColorIndex105 => ColorIndexField105;

        public static Color ColorIndex106 => ColorIndexField106;

        public static Color ColorIndex107 => ColorIndexField107;

        public static Color ColorIndex108 => ColorIndexField108;

        public static Color ColorIndex109 => ColorIndexField109;

        public static Color ColorIndex11 => ColorIndexField11;

        public static Color ColorIndex110 => ColorIndexField110;

        public static Color ColorIndex111 => ColorIndexField111;

        public static Color ColorIndex112 => ColorIndexField112;

        public static Color ColorIndex113 => ColorIndexField113;

        public static Color ColorIndex114 => ColorIndexField114;

        public static Color ColorIndex115 => ColorIndexField115;

        public static Color ColorIndex116 => ColorIndexField116;

        public static Color ColorIndex117 => ColorIndexField117;

        public static Color ColorIndex118 => ColorIndexField118;

        public static Color ColorIndex119 => ColorIndexField119;

        public static Color ColorIndex12 => ColorIndexField12;

        public static Color ColorIndex120 => ColorIndexField120;

        public static Color ColorIndex121 => ColorIndexField121;

        public static Color ColorIndex122 => ColorIndexField122;

        public static Color ColorIndex123 => ColorIndexField123;

        public static Color ColorIndex124 => ColorIndexField124;

        public static Color ColorIndex125 => ColorIndexField125;

        public static Color ColorIndex126 => ColorIndexField126;

        public static Color ColorIndex127 => ColorIndexField127;

        public static Color ColorIndex128 => ColorIndexField128;

        public static Color ColorIndex129 => ColorIndexField129;

        public static Color ColorIndex13 => ColorIndexField13;

        public static Color ColorIndex130 => ColorIndexField130;

        public static Color ColorIndex131 => ColorIndexField131;

        public static Color ColorIndex132 => ColorIndexField132;

        public static Color ColorIndex133 => ColorIndexField133;

        public static Color ColorIndex134 => ColorIndexField134;

        public static Color ColorIndex135 => ColorIndexField135;

        public static Color ColorIndex136 => ColorIndexField136;

        public static Color ColorIndex137 => ColorIndexField137;

        public static Color ColorIndex138 => ColorIndexField138;

        public static Color ColorIndex139 => ColorIndexField139;

        public static Color ColorIndex14 => ColorIndexField14;

        public static Color ColorIndex140 => ColorIndexField140;

        public static Color ColorIndex141 => ColorIndexField141;

        public static Color ColorIndex142 => ColorIndexField142;

        public static Color ColorIndex143 => ColorIndexField143;

        public static Color ColorIndex144 => ColorIndexField144;

        public static Color ColorIndex145 => ColorIndexField145;

        public static Color ColorIndex146 => ColorIndexField146;

        public static Color ColorIndex147 => ColorIndexField147;

        public static Color ColorIndex148 => ColorIndexField148;

        public static Color ColorIndex149 => ColorIndexField149;

        public static Color ColorIndex15 => ColorIndexField15;

        public static Color ColorIndex150 => ColorIndexField150;

        public static Color ColorIndex151 => ColorIndexField151;

        public static Color ColorIndex152 => ColorIndexField152;

        public static Color ColorIndex153 => ColorIndexField153;

        public static Color ColorIndex154 => ColorIndexField154;

        public static Color ColorIndex155 => ColorIndexField155;

        public static Color ColorIndex156 => ColorIndexField156;

        public static Color ColorIndex157 => ColorIndexField157;

        public static Color ColorIndex158 => ColorIndexField158;

        public static Color ColorIndex159 => ColorIndexField159;

        public static Color ColorIndex16 => ColorIndexField16;

        public static Color ColorIndex160 => ColorIndexField160;

        public static Color ColorIndex161 => ColorIndexField161;

        public static Color ColorIndex162 => ColorIndexField162;

        public static Color ColorIndex163 => ColorIndexField163;

        public static Color ColorIndex164 => ColorIndexField164;

        public static Color ColorIndex165 => ColorIndexField165;

        public static Color ColorIndex166 => ColorIndexField166;

        public static Color ColorIndex167 => ColorIndexField167;

        public static Color ColorIndex168 => ColorIndexField168;

        public static Color ColorIndex169 => ColorIndexField169;

        public static Color ColorIndex17 => ColorIndexField17;

        public static Color ColorIndex170 => ColorIndexField170;

        public static Color ColorIndex171 => ColorIndexField171;

        public static Color ColorIndex172 => ColorIndexField172;

        public static Color ColorIndex173 => ColorIndexField173;

        public static Color ColorIndex174 => ColorIndexField174;

        public static Color ColorIndex175 => ColorIndexField175;

        public static Color ColorIndex176 => ColorIndexField176;

        public static Color ColorIndex177 => ColorIndexField177;

        public static Color ColorIndex178 => ColorIndexField178;

        public static Color ColorIndex179 => ColorIndexField179;

        public static Color ColorIndex18 => ColorIndexField18;

        public static Color ColorIndex180 => ColorIndexField180;

        public static Color ColorIndex181 => ColorIndexField181;

        public static Color ColorIndex182 => ColorIndexField182;

        public static Color ColorIndex183 => ColorIndexField183;

        public static Color ColorIndex184 => ColorIndexField184;

        public static Color ColorIndex185 => ColorIndexField185;

        public static Color ColorIndex186 => ColorIndexField186;

        public static Color ColorIndex187 => ColorIndexField187;

        public static Color ColorIndex188 => ColorIndexField188;

        public static Color ColorIndex189 => ColorIndexField189;

        public static Color ColorIndex19 => ColorIndexField19;

        public static Color ColorIndex190 => ColorIndexField190;

        public static Color ColorIndex191 => ColorIndexField191;

        public static Color ColorIndex192 => ColorIndexField192;

        public static Color ColorIndex193 => ColorIndexField193;

        public static Color ColorIndex194 => ColorIndexField194;

        public static Color ColorIndex195 => ColorIndexField195;

        public static Color ColorIndex196 => ColorIndexField196;

        public static Color ColorIndex197 => ColorIndexField197;

        public static Color ColorIndex198 => ColorIndexField198;

        public static Color ColorIndex199 => ColorIndexField199;

        /// <summary>
        /// Returns the same value as ColorIndex50.
        /// </summary>
        public static Color ColorIndex2 => ColorIndexField2;

        public static Color ColorIndex20 => ColorIndexField20;

        public static Color ColorIndex200 => ColorIndexField200;

        public static Color ColorIndex201 => ColorIndexField201;

        public static Color ColorIndex202 => ColorIndexField202;

        public static Color ColorIndex203 => ColorIndexField203;

        public static Color ColorIndex204 => ColorIndexField204;

        public static Color ColorIndex205 => ColorIndexField205;

        public static Color ColorIndex206 => ColorIndexField206;

        public static Color ColorIndex207 => ColorIndexField207;

        public static Color ColorIndex208 => ColorIndexField208;

        public static Color ColorIndex209 => ColorIndexField209;

        public static Color ColorIndex21 => ColorIndexField21;

        public static Color ColorIndex210 => ColorIndexField210;

        public static Color ColorIndex211 => ColorIndexField211;

        public static Color ColorIndex212 => ColorIndexField212;

        public static Color ColorIndex213 => ColorIndexField213;

        public static Color ColorIndex214 => ColorIndexField214;

        public static Color ColorIndex215 => ColorIndexField215;

        public static Color ColorIndex216 => ColorIndexField216;

        public static Color ColorIndex217 => ColorIndexField217;

        public static Color ColorIndex218 => ColorIndexField218;

        public static Color ColorIndex219 => ColorIndexField219;

        public static Color ColorIndex22 => ColorIndexField22;

        public static Color ColorIndex220 => ColorIndexField220;

        public static Color ColorIndex221 => ColorIndexField221;

        public static Color ColorIndex222 => ColorIndexField222;

        public static Color ColorIndex223 => ColorIndexField223;

        public static Color ColorIndex224 => ColorIndexField224;

        public static Color ColorIndex225 => ColorIndexField225;

        public static Color ColorIndex226 => ColorIndexField226;

        public static Color ColorIndex227 => ColorIndexField227;

        public static Color ColorIndex228 => ColorIndexField228;

        public static Color ColorIndex229 => ColorIndexField229;

        public static Color ColorIndex23 => ColorIndexField23;

        public static Color ColorIndex230 => ColorIndexField230;

        public static Color ColorIndex231 => ColorIndexField231;

        public static Color ColorIndex232 => ColorIndexField232;

        public static Color ColorIndex233 => ColorIndexField233;

        public static Color ColorIndex234 => ColorIndexField234;

        public static Color ColorIndex235 => ColorIndexField235;

        public static Color ColorIndex236 => ColorIndexField236;

        public static Color ColorIndex237 => ColorIndexField237;

        public static Color ColorIndex238 => ColorIndexField238;

        public static Color ColorIndex239 => ColorIndexField239;

        public static Color ColorIndex24 => ColorIndexField24;

        public static Color ColorIndex240 => ColorIndexField240;

        public static Color ColorIndex241 => ColorIndexField241;

        public static Color ColorIndex242 => ColorIndexField242;

        public static Color ColorIndex243 => ColorIndexField243;

        public static Color ColorIndex244 => ColorIndexField244;

        public static Color ColorIndex245 => ColorIndexField245;

        public static Color ColorIndex246 => ColorIndexField246;

        public static Color ColorIndex247 => ColorIndexField247;

        public static Color ColorIndex248 => ColorIndexField248;

        public static Color ColorIndex249 => ColorIndexField249;

        public static Color ColorIndex25 => ColorIndexField25;

        /// <summary>
        /// Starts the grey properties 250 to 255. Apart from GetColorName, these properties are the
        /// only way to reach those colors, since no list contains them.
        /// </summary>
        public static Color ColorIndex250 => ColorIndexField250;

        public static Color ColorIndex251 => ColorIndexField251;

        public static Color ColorIndex252 => ColorIndexField252;

        public static Color ColorIndex253 => ColorIndexField253;

        public static Color ColorIndex254 => ColorIndexField254;

        /// <summary>
        /// Returns the same value as ColorIndex7.
        /// </summary>
        public static Color ColorIndex255 => ColorIndexField255;

        public static Color ColorIndex26 => ColorIndexField26;

        public static Color ColorIndex27 => ColorIndexField27;

        public static Color ColorIndex28 => ColorIndexField28;

        public static Color ColorIndex29 => ColorIndexField29;

        public static Color ColorIndex3 => ColorIndexField3;

        public static Color ColorIndex30 => ColorIndexField30;

        public static Color ColorIndex31 => ColorIndexField31;

        public static Color ColorIndex32 => ColorIndexField32;

        public static Color ColorIndex33 => ColorIndexField33;

        public static Color ColorIndex34 => ColorIndexField34;

        public static Color ColorIndex35 => ColorIndexField35;

        public static Color ColorIndex36 => ColorIndexField36;

        public static Color ColorIndex37 => ColorIndexField37;

        public static Color ColorIndex38 => ColorIndexField38;

        public static Color ColorIndex39 => ColorIndexField39;

        public static Color ColorIndex4 => ColorIndexField4;

        public static Color ColorIndex40 => ColorIndexField40;

        public static Color ColorIndex41 => ColorIndexField41;

        public static Color ColorIndex42 => ColorIndexField42;

        public static Color ColorIndex43 => ColorIndexField43;

        public static Color ColorIndex44 => ColorIndexField44;

        public static Color ColorIndex45 => ColorIndexField45;

        public static Color ColorIndex46 => ColorIndexField46;

        public static Color ColorIndex47 => ColorIndexField47;

        public static Color ColorIndex48 => ColorIndexField48;

        public static Color ColorIndex49 => ColorIndexField49;

        public static Color ColorIndex5 => ColorIndexField5;

        public static Color ColorIndex50 => ColorIndexField50;

        public static Color ColorIndex51 => ColorIndexField51;

        public static Color ColorIndex52 => ColorIndexField52;

        public static Color ColorIndex53 => ColorIndexField53;

        public static Color ColorIndex54 => ColorIndexField54;

        public static Color ColorIndex55 => ColorIndexField55;

        public static Color ColorIndex56 => ColorIndexField56;

        public static Color ColorIndex57 => ColorIndexField57;

        public static Color ColorIndex58 => ColorIndexField58;

        public static Color ColorIndex59 => ColorIndexField59;

        public static Color ColorIndex6 => ColorIndexField6;

        public static Color ColorIndex60 => ColorIndexField60;

        public static Color ColorIndex61 => ColorIndexField61;

        public static Color ColorIndex62 => ColorIndexField62;

        public static Color ColorIndex63 => ColorIndexField63;

        public static Color ColorIndex64 => ColorIndexField64;

        public static Color ColorIndex65 => ColorIndexField65;

        public static Color ColorIndex66 => ColorIndexField66;

        public static Color ColorIndex67 => ColorIndexField67;

        public static Color ColorIndex68 => ColorIndexField68;

        public static Color ColorIndex69 => ColorIndexField69;

        /// <summary>
        /// Returns the same white as ColorIndex255; StandardColors places this color at position 9.
        /// </summary>
        public static Color ColorIndex7 => ColorIndexField7;

        public static Color ColorIndex70 => ColorIndexField70;

        public static Color ColorIndex71 => ColorIndexField71;

        public static Color ColorIndex72 => ColorIndexField72;

        public static Color ColorIndex73 => ColorIndexField73;

        public static Color ColorIndex74 => ColorIndexField74;

        public static Color ColorIndex75 => ColorIndexField75;

        public static Color ColorIndex76 => ColorIndexField76;

        public static Color ColorIndex77 => ColorIndexField77;

        public static Color ColorIndex78 => ColorIndexField78;

        public static Color ColorIndex79 => ColorIndexField79;

        public static Color ColorIndex8 => ColorIndexField8;

        public static Color ColorIndex80 => ColorIndexField80;

        public static Color ColorIndex81 => ColorIndexField81;

        public static Color ColorIndex82 => ColorIndexField82;

        public static Color ColorIndex83 => ColorIndexField83;

        public static Color ColorIndex84 => ColorIndexField84;

        public static Color ColorIndex85 => ColorIndexField85;

        public static Color ColorIndex86 => ColorIndexField86;

        public static Color ColorIndex87 => ColorIndexField87;

        public static Color ColorIndex88 => ColorIndexField88;

        public static Color ColorIndex89 => ColorIndexField89;

        public static Color ColorIndex9 => ColorIndexField9;

        public static Color ColorIndex90 => ColorIndexField90;

        public static Color ColorIndex91 => ColorIndexField91;

        public static Color ColorIndex92 => ColorIndexField92;

        public static Color ColorIndex93 => ColorIndexField93;

        public static Color ColorIndex94 => ColorIndexField94;

        public static Color ColorIndex95 => ColorIndexField95;

        public static Color ColorIndex96 => ColorIndexField96;

        public static Color ColorIndex97 => ColorIndexField97;

        public static Color ColorIndex98 => ColorIndexField98;

        public static Color ColorIndex99 => ColorIndexField99;

        /// <summary>
        /// Like BasicColors, returns the one shared list; position p holds the value of
        /// ColorIndex(p + 10), so MainColors[0] equals ColorIndex10.
        /// </summary>
        public static IList<Color> MainColors => MainColorsField;

        /// <summary>
        /// Returns the shared list of the ten low indices in the order set by StandardColorsField.
        /// Reading it by position does not give the matching ColorIndex value: StandardColors[0] is
        /// ColorIndex1, and StandardColors[6] is ColorIndex0.
        /// </summary>
        public static IList<Color> StandardColors => StandardColorsField;
        #endregion
        #region Private methods

        /// <summary>
        /// Maps a color back to the name of a public static Color property of this class whose
        /// value equals it, such as "ColorIndex12", or returns null when none matches. It is
        /// declared as an extension method but is private, so only code inside Colors can call it,
        /// either as GetColorName(c) or as c.GetColorName(). Each call repeats the reflection scan
        /// and reads the properties one by one until a match.
        /// </summary>
        private static string GetColorName(this Color color)
        {
            // GetProperties with no arguments returns public instance and static properties; for
            // this static class that means the 256 ColorIndex properties and the three list
            // properties. Reflection does not promise any order, so when two properties hold equal
            // colors, the name returned is whichever comes first in this array.
            var propertyInfos = typeof(Alrinor.Sprout.Windows.Assets.Colors.Colors).GetProperties();
            // Scans linearly and stops at the first match; with no match, the loop reads every
            // property before falling through.
            for (var i = 0; i < propertyInfos.Length; i++)
            {
                var propertyInfo = propertyInfos[i];
                // The type test comes first so that the || short-circuits for the three
                // IList<Color> properties; without it, unboxing a list to Color would throw
                // InvalidCastException. GetValue(null, null) reads a static, non-indexed property.
                // Palette colors from FromRgb have alpha 255, so an input such as
                // Color.FromArgb(128, 255, 0, 0), with matching red, green and blue but a
                // different alpha, does not match.
                if (propertyInfo.PropertyType != typeof(Color) || !((Color) propertyInfo.GetValue(null, null)).Equals(color))
                {
                    // Reached for the list properties and for Color properties whose value differs
                    // from the input.
                    continue;
                }

                // Returns the property name, not the field name; for example, (189,126,126) gives
                // "ColorIndex13". For pure red, which both ColorIndex1 and ColorIndex10 hold, the
                // result depends on the property order returned by GetProperties.
                return propertyInfo.Name;
            }

            // Reached when no property matches, for example for (1,2,3) or for any palette color
            // with a different alpha; callers receive null and must check for it.
            return null;
        }

        #endregion
    }
}
