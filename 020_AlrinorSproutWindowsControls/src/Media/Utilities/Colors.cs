/*
 * Builds a fixed table of 256 opaque colors once, in the static constructor, and exposes each one
 * as a read-only static property. Indices 0 to 9 hold black, white, two grays and the six
 * full-intensity mixes of red, green and blue. Indices 10 to 249 form 24 groups of ten shades.
 * Indices 250 to 255 are a gray ramp ending in white. The constructor must assign every property
 * before it builds the three lists, because the lists copy the struct values at that moment. A
 * private extension method maps a color back to the name of the first property that equals it,
 * walking the table in index order and returning null when nothing matches.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Controls.Media.Utilities {
  /// <summary>
  /// Static, with only static members, so it is never instantiated. The CLR runs the static
  /// constructor once, before the first read of any property, so callers always see the filled
  /// table and never default colors. This file also imports System.Windows.Media, which has its own
  /// Colors class. Code elsewhere that imports both namespaces gets an ambiguous reference for the
  /// plain name Colors and has to qualify it.
  /// </summary>
  public static class Colors {
    #region Methods

    /// <summary>
    /// Tests the 256 properties in ascending index order with value equality and returns the name
    /// of the first property that matches. A color taken from this table therefore always gets the
    /// same label. Because the method is private, its extension syntax works only inside this
    /// class. Each call costs up to 256 comparisons, and a miss pays for the full walk before
    /// reaching the null at the end.
    /// </summary>
    private static string ToNameStringHelper(this Color color) {
      // Index 0 is tested first, and each later test runs only when every earlier one failed. When
      // two properties hold the same value, the order decides which name is returned. Reordering
      // these lines would change the names returned for shared values without any compile error.
      if (color == ColorIndex0) return "ColorIndex0";
      // ColorIndex1 and ColorIndex10 are both built as (255, 0, 0). Passing ColorIndex10 stops
      // here and yields "ColorIndex1", because this test comes before the one for index 10.
      if (color == ColorIndex1) return "ColorIndex1";
      // (255, 255, 0) is also the value of ColorIndex50, so that property maps to "ColorIndex2"
      // through this line.
      if (color == ColorIndex2) return "ColorIndex2";
      // Pure green (0, 255, 0) is shared with ColorIndex90, and the lower index wins here.
      if (color == ColorIndex3) return "ColorIndex3";
      // (0, 255, 255) matches ColorIndex130 as well, so that property resolves to this name.
      if (color == ColorIndex4) return "ColorIndex4";
      // (0, 0, 255) equals ColorIndex170. A blue read from BasicColors or StandardColors therefore
      // comes back as "ColorIndex5".
      if (color == ColorIndex5) return "ColorIndex5";
      // (255, 0, 255) is also the value of ColorIndex210, and this earlier test claims it.
      if (color == ColorIndex6) return "ColorIndex6";
      // White is also the value of ColorIndex255. The first match for white is therefore this
      // line, not the last test in the chain.
      if (color == ColorIndex7) return "ColorIndex7";
      // The grays at 65 and 128 are not repeated anywhere else in the table, so these two names
      // are always returned for their own values.
      if (color == ColorIndex8) return "ColorIndex8";
      if (color == ColorIndex9) return "ColorIndex9";
      // From here on the checks follow the grouped shades in index order. A color from BasicColors
      // resolves to its own index unless it repeats one of the values at indices 1 to 9.
      if (color == ColorIndex10) return "ColorIndex10";
      // Each odd index in the grouped range holds a lighter version of the even index before it,
      // so a light shade and its base get different names.
      if (color == ColorIndex11) return "ColorIndex11";
      if (color == ColorIndex12) return "ColorIndex12";
      if (color == ColorIndex13) return "ColorIndex13";
      if (color == ColorIndex14) return "ColorIndex14";
      if (color == ColorIndex15) return "ColorIndex15";
      if (color == ColorIndex16) return "ColorIndex16";
      if (color == ColorIndex17) return "ColorIndex17";
      if (color == ColorIndex18) return "ColorIndex18";
      if (color == ColorIndex19) return "ColorIndex19";
      if (color == ColorIndex20) return "ColorIndex20";
      if (color == ColorIndex21) return "ColorIndex21";
      if (color == ColorIndex22) return "ColorIndex22";
      if (color == ColorIndex23) return "ColorIndex23";
      if (color == ColorIndex24) return "ColorIndex24";
      if (color == ColorIndex25) return "ColorIndex25";
      if (color == ColorIndex26) return "ColorIndex26";
      if (color == ColorIndex27) return "ColorIndex27";
      if (color == ColorIndex28) return "ColorIndex28";
      if (color == ColorIndex29) return "ColorIndex29";
      if (color == ColorIndex30) return "ColorIndex30";
      if (color == ColorIndex31) return "ColorIndex31";
      if (color == ColorIndex32) return "ColorIndex32";
      if (color == ColorIndex33) return "ColorIndex33";
      if (color == ColorIndex34) return "ColorIndex34";
      if (color == ColorIndex35) return "ColorIndex35";
      if (color == ColorIndex36) return "ColorIndex36";
      if (color == ColorIndex37) return "ColorIndex37";
      if (color == ColorIndex38) return "ColorIndex38";
      if (color == ColorIndex39) return "ColorIndex39";
      if (color == ColorIndex40) return "ColorIndex40";
      if (color == ColorIndex41) return "ColorIndex41";
      if (color == ColorIndex42) return "ColorIndex42";
      if (color == ColorIndex43) return "ColorIndex43";
      if (color == ColorIndex44) return "ColorIndex44";
      if (color == ColorIndex45) return "ColorIndex45";
      if (color == ColorIndex46) return "ColorIndex46";
      if (color == ColorIndex47) return "ColorIndex47";
      if (color == ColorIndex48) return "ColorIndex48";
      if (color == ColorIndex49) return "ColorIndex49";
      if (color == ColorIndex50) return "ColorIndex50";
      if (color == ColorIndex51) return "ColorIndex51";
      if (color == ColorIndex52) return "ColorIndex52";
      if (color == ColorIndex53) return "ColorIndex53";
      if (color == ColorIndex54) return "ColorIndex54";
      if (color == ColorIndex55) return "ColorIndex55";
      if (color == ColorIndex56) return "ColorIndex56";
      if (color == ColorIndex57) return "ColorIndex57";
      if (color == ColorIndex58) return "ColorIndex58";
      if (color == ColorIndex59) return "ColorIndex59";
      if (color == ColorIndex60) return "ColorIndex60";
      if (color == ColorIndex61) return "ColorIndex61";
      if (color == ColorIndex62) return "ColorIndex62";
      if (color == ColorIndex63) return "ColorIndex63";
      if (color == ColorIndex64) return "ColorIndex64";
      if (color == ColorIndex65) return "ColorIndex65";
      if (color == ColorIndex66) return "ColorIndex66";
      if (color == ColorIndex67) return "ColorIndex67";
      if (color == ColorIndex68) return "ColorIndex68";
      if (color == ColorIndex69) return "ColorIndex69";
      if (color == ColorIndex70) return "ColorIndex70";
      if (color == ColorIndex71) return "ColorIndex71";
      if (color == ColorIndex72) return "ColorIndex72";
      if (color == ColorIndex73) return "ColorIndex73";
      if (color == ColorIndex74) return "ColorIndex74";
      if (color == ColorIndex75) return "ColorIndex75";
      if (color == ColorIndex76) return "ColorIndex76";
      if (color == ColorIndex77) return "ColorIndex77";
      if (color == ColorIndex78) return "ColorIndex78";
      if (color == ColorIndex79) return "ColorIndex79";
      if (color == ColorIndex80) return "ColorIndex80";
      if (color == ColorIndex81) return "ColorIndex81";
      if (color == ColorIndex82) return "ColorIndex82";
      if (color == ColorIndex83) return "ColorIndex83";
      if (color == ColorIndex84) return "ColorIndex84";
      if (color == ColorIndex85) return "ColorIndex85";
      if (color == ColorIndex86) return "ColorIndex86";
      if (color == ColorIndex87) return "ColorIndex87";
      if (color == ColorIndex88) return "ColorIndex88";
      if (color == ColorIndex89) return "ColorIndex89";
      if (color == ColorIndex90) return "ColorIndex90";
      if (color == ColorIndex91) return "ColorIndex91";
      if (color == ColorIndex92) return "ColorIndex92";
      if (color == ColorIndex93) return "ColorIndex93";
      if (color == ColorIndex94) return "ColorIndex94";
      if (color == ColorIndex95) return "ColorIndex95";
      if (color == ColorIndex96) return "ColorIndex96";
      if (color == ColorIndex97) return "ColorIndex97";
      if (color == ColorIndex98) return "ColorIndex98";
      if (color == ColorIndex99) return "ColorIndex99";
      // ColorIndex100 to ColorIndex129 cover the groups in which blue rises while green stays at
      // full level.
      if (color == ColorIndex100) return "ColorIndex100";
      if (color == ColorIndex101) return "ColorIndex101";
      if (color == ColorIndex102) return "ColorIndex102";
      if (color == ColorIndex103) return "ColorIndex103";
      if (color == ColorIndex104) return "ColorIndex104";
      if (color == ColorIndex105) return "ColorIndex105";
      if (color == ColorIndex106) return "ColorIndex106";
      if (color == ColorIndex107) return "ColorIndex107";
      if (color == ColorIndex108) return "ColorIndex108";
      if (color == ColorIndex109) return "ColorIndex109";
      if (color == ColorIndex110) return "ColorIndex110";
      if (color == ColorIndex111) return "ColorIndex111";
      if (color == ColorIndex112) return "ColorIndex112";
      if (color == ColorIndex113) return "ColorIndex113";
      if (color == ColorIndex114) return "ColorIndex114";
      if (color == ColorIndex115) return "ColorIndex115";
      if (color == ColorIndex116) return "ColorIndex116";
      if (color == ColorIndex117) return "ColorIndex117";
      if (color == ColorIndex118) return "ColorIndex118";
      if (color == ColorIndex119) return "ColorIndex119";
      if (color == ColorIndex120) return "ColorIndex120";
      if (color == ColorIndex121) return "ColorIndex121";
      if (color == ColorIndex122) return "ColorIndex122";
      if (color == ColorIndex123) return "ColorIndex123";
      if (color == ColorIndex124) return "ColorIndex124";
      if (color == ColorIndex125) return "ColorIndex125";
      if (color == ColorIndex126) return "ColorIndex126";
      if (color == ColorIndex127) return "ColorIndex127";
      if (color == ColorIndex128) return "ColorIndex128";
      if (color == ColorIndex129) return "ColorIndex129";
      if (color == ColorIndex130) return "ColorIndex130";
      if (color == ColorIndex131) return "ColorIndex131";
      if (color == ColorIndex132) return "ColorIndex132";
      if (color == ColorIndex133) return "ColorIndex133";
      if (color == ColorIndex134) return "ColorIndex134";
      if (color == ColorIndex135) return "ColorIndex135";
      if (color == ColorIndex136) return "ColorIndex136";
      if (color == ColorIndex137) return "ColorIndex137";
      if (color == ColorIndex138) return "ColorIndex138";
      if (color == ColorIndex139) return "ColorIndex139";
      if (color == ColorIndex140) return "ColorIndex140";
      if (color == ColorIndex141) return "ColorIndex141";
      if (color == ColorIndex142) return "ColorIndex142";
      if (color == ColorIndex143) return "ColorIndex143";
      if (color == ColorIndex144) return "ColorIndex144";
      if (color == ColorIndex145) return "ColorIndex145";
      if (color == ColorIndex146) return "ColorIndex146";
      if (color == ColorIndex147) return "ColorIndex147";
      if (color == ColorIndex148) return "ColorIndex148";
      if (color == ColorIndex149) return "ColorIndex149";
      if (color == ColorIndex150) return "ColorIndex150";
      if (color == ColorIndex151) return "ColorIndex151";
      if (color == ColorIndex152) return "ColorIndex152";
      if (color == ColorIndex153) return "ColorIndex153";
      if (color == ColorIndex154) return "ColorIndex154";
      if (color == ColorIndex155) return "ColorIndex155";
      if (color == ColorIndex156) return "ColorIndex156";
      if (color == ColorIndex157) return "ColorIndex157";
      if (color == ColorIndex158) return "ColorIndex158";
      if (color == ColorIndex159) return "ColorIndex159";
      if (color == ColorIndex160) return "ColorIndex160";
      if (color == ColorIndex161) return "ColorIndex161";
      if (color == ColorIndex162) return "ColorIndex162";
      if (color == ColorIndex163) return "ColorIndex163";
      if (color == ColorIndex164) return "ColorIndex164";
      if (color == ColorIndex165) return "ColorIndex165";
      if (color == ColorIndex166) return "ColorIndex166";
      if (color == ColorIndex167) return "ColorIndex167";
      if (color == ColorIndex168) return "ColorIndex168";
      if (color == ColorIndex169) return "ColorIndex169";
      if (color == ColorIndex170) return "ColorIndex170";
      if (color == ColorIndex171) return "ColorIndex171";
      if (color == ColorIndex172) return "ColorIndex172";
      if (color == ColorIndex173) return "ColorIndex173";
      if (color == ColorIndex174) return "ColorIndex174";
      if (color == ColorIndex175) return "ColorIndex175";
      if (color == ColorIndex176) return "ColorIndex176";
      if (color == ColorIndex177) return "ColorIndex177";
      if (color == ColorIndex178) return "ColorIndex178";
      if (color == ColorIndex179) return "ColorIndex179";
      if (color == ColorIndex180) return "ColorIndex180";
      if (color == ColorIndex181) return "ColorIndex181";
      if (color == ColorIndex182) return "ColorIndex182";
      if (color == ColorIndex183) return "ColorIndex183";
      if (color == ColorIndex184) return "ColorIndex184";
      if (color == ColorIndex185) return "ColorIndex185";
      if (color == ColorIndex186) return "ColorIndex186";
      if (color == ColorIndex187) return "ColorIndex187";
      if (color == ColorIndex188) return "ColorIndex188";
      if (color == ColorIndex189) return "ColorIndex189";
      if (color == ColorIndex190) return "ColorIndex190";
      if (color == ColorIndex191) return "ColorIndex191";
      if (color == ColorIndex192) return "ColorIndex192";
      if (color == ColorIndex193) return "ColorIndex193";
      if (color == ColorIndex194) return "ColorIndex194";
      if (color == ColorIndex195) return "ColorIndex195";
      if (color == ColorIndex196) return "ColorIndex196";
      if (color == ColorIndex197) return "ColorIndex197";
      if (color == ColorIndex198) return "ColorIndex198";
      if (color == ColorIndex199) return "ColorIndex199";
      if (color == ColorIndex200) return "ColorIndex200";
      if (color == ColorIndex201) return "ColorIndex201";
      if (color == ColorIndex202) return "ColorIndex202";
      if (color == ColorIndex203) return "ColorIndex203";
      if (color == ColorIndex204) return "ColorIndex204";
      if (color == ColorIndex205) return "ColorIndex205";
      if (color == ColorIndex206) return "ColorIndex206";
      if (color == ColorIndex207) return "ColorIndex207";
      if (color == ColorIndex208) return "ColorIndex208";
      if (color == ColorIndex209) return "ColorIndex209";
      if (color == ColorIndex210) return "ColorIndex210";
      if (color == ColorIndex211) return "ColorIndex211";
      if (color == ColorIndex212) return "ColorIndex212";
      if (color == ColorIndex213) return "ColorIndex213";
      if (color == ColorIndex214) return "ColorIndex214";
      if (color == ColorIndex215) return "ColorIndex215";
      if (color == ColorIndex216) return "ColorIndex216";
      if (color == ColorIndex217) return "ColorIndex217";
      if (color == ColorIndex218) return "ColorIndex218";
      if (color == ColorIndex219) return "ColorIndex219";
      if (color == ColorIndex220) return "ColorIndex220";
      if (color == ColorIndex221) return "ColorIndex221";
      if (color == ColorIndex222) return "ColorIndex222";
      if (color == ColorIndex223) return "ColorIndex223";
      if (color == ColorIndex224) return "ColorIndex224";
      if (color == ColorIndex225) return "ColorIndex225";
      if (color == ColorIndex226) return "ColorIndex226";
      if (color == ColorIndex227) return "ColorIndex227";
      if (color == ColorIndex228) return "ColorIndex228";
      if (color == ColorIndex229) return "ColorIndex229";
      if (color == ColorIndex230) return "ColorIndex230";
      if (color == ColorIndex231) return "ColorIndex231";
      if (color == ColorIndex232) return "ColorIndex232";
      if (color == ColorIndex233) return "ColorIndex233";
      if (color == ColorIndex234) return "ColorIndex234";
      if (color == ColorIndex235) return "ColorIndex235";
      if (color == ColorIndex236) return "ColorIndex236";
      if (color == ColorIndex237) return "ColorIndex237";
      if (color == ColorIndex238) return "ColorIndex238";
      if (color == ColorIndex239) return "ColorIndex239";
      if (color == ColorIndex240) return "ColorIndex240";
      if (color == ColorIndex241) return "ColorIndex241";
      if (color == ColorIndex242) return "ColorIndex242";
      if (color == ColorIndex243) return "ColorIndex243";
      if (color == ColorIndex244) return "ColorIndex244";
      if (color == ColorIndex245) return "ColorIndex245";
      if (color == ColorIndex246) return "ColorIndex246";
      if (color == ColorIndex247) return "ColorIndex247";
      if (color == ColorIndex248) return "ColorIndex248";
      if (color == ColorIndex249) return "ColorIndex249";
      // The ramp values 51, 80, 105, 130 and 190 appear nowhere else in the table, so indices 250
      // to 254 always return their own names.
      if (color == ColorIndex250) return "ColorIndex250";
      if (color == ColorIndex251) return "ColorIndex251";
      if (color == ColorIndex252) return "ColorIndex252";
      if (color == ColorIndex253) return "ColorIndex253";
      if (color == ColorIndex254) return "ColorIndex254";
      if (color == ColorIndex255) return "ColorIndex255";
      // Any color outside the table falls through every test and gets null, so callers must handle
      // a null name. This includes a color whose red, green and blue match an entry but whose
      // alpha is below 255, since FromRgb sets alpha to 255 on every entry.
      return null;
    }

    #endregion

    /// <summary>
    /// Runs once per application domain, before the class is first used. It fills all 256
    /// properties and only then builds the three lists. The private setters are assigned only here,
    /// so the table is fixed once this finishes. If any step threw, the type would fail to
    /// initialize, and every later access to the class would throw TypeInitializationException.
    /// </summary>
    static Colors() {
      // Indices 0 to 9 are black, then the six full-intensity mixes (red, yellow, green, cyan,
      // blue, magenta), then white, a gray at 65 and a gray at 128. Each is built with FromRgb, so
      // alpha is 255.
      ColorIndex0 = Color.FromRgb(0, 0, 0);
      // This red is repeated at ColorIndex10 as the head of the first shade group, and the two
      // properties compare equal.
      ColorIndex1 = Color.FromRgb(255, 0, 0);
      ColorIndex2 = Color.FromRgb(255, 255, 0);
      ColorIndex3 = Color.FromRgb(0, 255, 0);
      ColorIndex4 = Color.FromRgb(0, 255, 255);
      ColorIndex5 = Color.FromRgb(0, 0, 255);
      ColorIndex6 = Color.FromRgb(255, 0, 255);
      // White is repeated at ColorIndex255, so two properties share this value.
      ColorIndex7 = Color.FromRgb(255, 255, 255);
      // Of the three lists, only MainColors holds the grays at 65 and 128.
      ColorIndex8 = Color.FromRgb(65, 65, 65);
      ColorIndex9 = Color.FromRgb(128, 128, 128);
      // Indices 10 to 249 form 24 groups of ten. In each group the even entries step the strongest
      // channel down through 255, 189, 129, 104 and 79 and scale the other channels in proportion.
      // The odd entry after each one moves every channel two thirds of the way up toward that
      // strongest level. For this group the even entries are (255,0,0), (189,0,0), (129,0,0),
      // (104,0,0) and (79,0,0).
      ColorIndex10 = Color.FromRgb(255, 0, 0);
      // Worked example of a lighter entry: each zero channel becomes 0 + (255 - 0) × 2/3 = 170,
      // and red stays at 255.
      ColorIndex11 = Color.FromRgb(255, 170, 170);
      // Second level of the first group. Its lighter twin below gets 189 × 2/3 = 126 in the two
      // zero channels.
      ColorIndex12 = Color.FromRgb(189, 0, 0);
      ColorIndex13 = Color.FromRgb(189, 126, 126);
      ColorIndex14 = Color.FromRgb(129, 0, 0);
      ColorIndex15 = Color.FromRgb(129, 86, 86);
      // At level 104 the lighter twin gets about 104 × 2/3 = 69.3, stored as 69. At level 79 the
      // next pair gets about 52.7, stored as 53.
      ColorIndex16 = Color.FromRgb(104, 0, 0);
      ColorIndex17 = Color.FromRgb(104, 69, 69);
      ColorIndex18 = Color.FromRgb(79, 0, 0);
      ColorIndex19 = Color.FromRgb(79, 53, 53);
      // The second group adds green at 63 on full red. Each group through ColorIndex50 adds about
      // 64 more green (127, 191, 255). After that, groups remove red in the same steps, then add
      // blue, and so on, so neighbouring groups differ by one step in one channel.
      ColorIndex20 = Color.FromRgb(255, 63, 0);
      // Lighter twin of (255, 63, 0): green moves two thirds of the way to 255, 63 + 192 × 2/3 =
      // 191. Blue goes from 0 to 170, and red stays 255.
      ColorIndex21 = Color.FromRgb(255, 191, 170);
      // At level 189 green scales from 63 to 46, close to 63 × 189 / 255. The lighter twin below
      // lifts it to about 46 + 143 × 2/3, stored as 141.
      ColorIndex22 = Color.FromRgb(189, 46, 0);
      ColorIndex23 = Color.FromRgb(189, 141, 126);
      ColorIndex24 = Color.FromRgb(129, 31, 0);
      ColorIndex25 = Color.FromRgb(129, 96, 86);
      ColorIndex26 = Color.FromRgb(104, 25, 0);
      ColorIndex27 = Color.FromRgb(104, 78, 69);
      ColorIndex28 = Color.FromRgb(79, 19, 0);
      ColorIndex29 = Color.FromRgb(79, 59, 53);
      // Green at 127 lies halfway between the full-red group at 10 and the red-and-green group at
      // 50.
      ColorIndex30 = Color.FromRgb(255, 127, 0);
      ColorIndex31 = Color.FromRgb(255, 212, 170);
      ColorIndex32 = Color.FromRgb(189, 94, 0);
      ColorIndex33 = Color.FromRgb(189, 157, 126);
      ColorIndex34 = Color.FromRgb(129, 64, 0);
      ColorIndex35 = Color.FromRgb(129, 107, 86);
      ColorIndex36 = Color.FromRgb(104, 52, 0);
      ColorIndex37 = Color.FromRgb(104, 86, 69);
      ColorIndex38 = Color.FromRgb(79, 39, 0);
      ColorIndex39 = Color.FromRgb(79, 66, 53);
      // Green at 191, one step short of full, so the next group reaches (255, 255, 0).
      ColorIndex40 = Color.FromRgb(255, 191, 0);
      ColorIndex41 = Color.FromRgb(255, 234, 170);
      ColorIndex42 = Color.FromRgb(189, 141, 0);
      ColorIndex43 = Color.FromRgb(189, 173, 126);
      ColorIndex44 = Color.FromRgb(129, 96, 0);
      ColorIndex45 = Color.FromRgb(129, 118, 86);
      ColorIndex46 = Color.FromRgb(104, 78, 0);
      ColorIndex47 = Color.FromRgb(104, 95, 69);
      ColorIndex48 = Color.FromRgb(79, 59, 0);
      ColorIndex49 = Color.FromRgb(79, 73, 53);
      // The group at 50 starts with (255, 255, 0), the same value as ColorIndex2.
      ColorIndex50 = Color.FromRgb(255, 255, 0);
      ColorIndex51 = Color.FromRgb(255, 255, 170);
      ColorIndex52 = Color.FromRgb(189, 189, 0);
      ColorIndex53 = Color.FromRgb(189, 189, 126);
      ColorIndex54 = Color.FromRgb(129, 129, 0);
      ColorIndex55 = Color.FromRgb(129, 129, 86);
      ColorIndex56 = Color.FromRgb(104, 104, 0);
      ColorIndex57 = Color.FromRgb(104, 104, 69);
      ColorIndex58 = Color.FromRgb(79, 79, 0);
      ColorIndex59 = Color.FromRgb(79, 79, 53);
      // From here red steps down through 191, 127 and 63 while green stays full, until the group
      // at 90 is pure green.
      ColorIndex60 = Color.FromRgb(191, 255, 0);
      ColorIndex61 = Color.FromRgb(234, 255, 170);
      ColorIndex62 = Color.FromRgb(141, 189, 0);
      ColorIndex63 = Color.FromRgb(173, 189, 126);
      ColorIndex64 = Color.FromRgb(96, 129, 0);
      ColorIndex65 = Color.FromRgb(118, 129, 86);
      ColorIndex66 = Color.FromRgb(78, 104, 0);
      ColorIndex67 = Color.FromRgb(95, 104, 69);
      ColorIndex68 = Color.FromRgb(59, 79, 0);
      ColorIndex69 = Color.FromRgb(73, 79, 53);
      ColorIndex70 = Color.FromRgb(127, 255, 0);
      ColorIndex71 = Color.FromRgb(212, 255, 170);
      ColorIndex72 = Color.FromRgb(94, 189, 0);
      ColorIndex73 = Color.FromRgb(157, 189, 126);
      ColorIndex74 = Color.FromRgb(64, 129, 0);
      ColorIndex75 = Color.FromRgb(107, 129, 86);
      ColorIndex76 = Color.FromRgb(52, 104, 0);
      ColorIndex77 = Color.FromRgb(86, 104, 69);
      ColorIndex78 = Color.FromRgb(39, 79, 0);
      ColorIndex79 = Color.FromRgb(66, 79, 53);
      ColorIndex80 = Color.FromRgb(63, 255, 0);
      ColorIndex81 = Color.FromRgb(191, 255, 170);
      ColorIndex82 = Color.FromRgb(46, 189, 0);
      ColorIndex83 = Color.FromRgb(141, 189, 126);
      ColorIndex84 = Color.FromRgb(31, 129, 0);
      ColorIndex85 = Color.FromRgb(96, 129, 86);
      ColorIndex86 = Color.FromRgb(25, 104, 0);
      ColorIndex87 = Color.FromRgb(78, 104, 69);
      ColorIndex88 = Color.FromRgb(19, 79, 0);
      ColorIndex89 = Color.FromRgb(59, 79, 53);
      // Pure green heads this group and equals ColorIndex3.
      ColorIndex90 = Color.FromRgb(0, 255, 0);
      ColorIndex91 = Color.FromRgb(170, 255, 170);
      ColorIndex92 = Color.FromRgb(0, 189, 0);
      ColorIndex93 = Color.FromRgb(126, 189, 126);
      ColorIndex94 = Color.FromRgb(0, 129, 0);
      ColorIndex95 = Color.FromRgb(86, 129, 86);
      ColorIndex96 = Color.FromRgb(0, 104, 0);
      ColorIndex97 = Color.FromRgb(69, 104, 69);
      ColorIndex98 = Color.FromRgb(0, 79, 0);
      ColorIndex99 = Color.FromRgb(53, 79, 53);
      // Blue now rises in the same steps, 63, 127 and 191, while green stays at 255.
      ColorIndex100 = Color.FromRgb(0, 255, 63);
      ColorIndex101 = Color.FromRgb(170, 255, 191);
      ColorIndex102 = Color.FromRgb(0, 189, 46);
      ColorIndex103 = Color.FromRgb(126, 189, 141);
      ColorIndex104 = Color.FromRgb(0, 129, 31);
      ColorIndex105 = Color.FromRgb(86, 129, 96);
      ColorIndex106 = Color.FromRgb(0, 104, 25);
      ColorIndex107 = Color.FromRgb(69, 104, 78);
      ColorIndex108 = Color.FromRgb(0, 79, 19);
      ColorIndex109 = Color.FromRgb(53, 79, 59);
      ColorIndex110 = Color.FromRgb(0, 255, 127);
      ColorIndex111 = Color.FromRgb(170, 255, 212);
      ColorIndex112 = Color.FromRgb(0, 189, 94);
      ColorIndex113 = Color.FromRgb(126, 189, 157);
      ColorIndex114 = Color.FromRgb(0, 129, 64);
      ColorIndex115 = Color.FromRgb(86, 129, 107);
      ColorIndex116 = Color.FromRgb(0, 104, 52);
      ColorIndex117 = Color.FromRgb(69, 104, 86);
      ColorIndex118 = Color.FromRgb(0, 79, 39);
      ColorIndex119 = Color.FromRgb(53, 79, 66);
      ColorIndex120 = Color.FromRgb(0, 255, 191);
      ColorIndex121 = Color.FromRgb(170, 255, 234);
      ColorIndex122 = Color.FromRgb(0, 189, 141);
      ColorIndex123 = Color.FromRgb(126, 189, 173);
      ColorIndex124 = Color.FromRgb(0, 129, 96);
      ColorIndex125 = Color.FromRgb(86, 129, 118);
      ColorIndex126 = Color.FromRgb(0, 104, 78);
      ColorIndex127 = Color.FromRgb(69, 104, 95);
      ColorIndex128 = Color.FromRgb(0, 79, 59);
      ColorIndex129 = Color.FromRgb(53, 79, 73);
      // This head equals ColorIndex4. The following groups lower green while blue stays full.
      ColorIndex130 = Color.FromRgb(0, 255, 255);
      ColorIndex131 = Color.FromRgb(170, 255, 255);
      ColorIndex132 = Color.FromRgb(0, 189, 189);
      ColorIndex133 = Color.FromRgb(126, 189, 189);
      ColorIndex134 = Color.FromRgb(0, 129, 129);
      ColorIndex135 = Color.FromRgb(86, 129, 129);
      ColorIndex136 = Color.FromRgb(0, 104, 104);
      ColorIndex137 = Color.FromRgb(69, 104, 104);
      ColorIndex138 = Color.FromRgb(0, 79, 79);
      ColorIndex139 = Color.FromRgb(53, 79, 79);
      ColorIndex140 = Color.FromRgb(0, 191, 255);
      ColorIndex141 = Color.FromRgb(170, 234, 255);
      ColorIndex142 = Color.FromRgb(0, 141, 189);
      ColorIndex143 = Color.FromRgb(126, 173, 189);
      ColorIndex144 = Color.FromRgb(0, 96, 129);
      ColorIndex145 = Color.FromRgb(86, 118, 129);
      ColorIndex146 = Color.FromRgb(0, 78, 104);
      ColorIndex147 = Color.FromRgb(69, 95, 104);
      ColorIndex148 = Color.FromRgb(0, 59, 79);
      ColorIndex149 = Color.FromRgb(53, 73, 79);
      ColorIndex150 = Color.FromRgb(0, 127, 255);
      ColorIndex151 = Color.FromRgb(170, 212, 255);
      ColorIndex152 = Color.FromRgb(0, 94, 189);
      ColorIndex153 = Color.FromRgb(126, 157, 189);
      ColorIndex154 = Color.FromRgb(0, 64, 129);
      ColorIndex155 = Color.FromRgb(86, 107, 129);
      ColorIndex156 = Color.FromRgb(0, 52, 104);
      ColorIndex157 = Color.FromRgb(69, 86, 104);
      ColorIndex158 = Color.FromRgb(0, 39, 79);
      ColorIndex159 = Color.FromRgb(53, 66, 79);
      ColorIndex160 = Color.FromRgb(0, 63, 255);
      ColorIndex161 = Color.FromRgb(170, 191, 255);
      ColorIndex162 = Color.FromRgb(0, 46, 189);
      ColorIndex163 = Color.FromRgb(126, 141, 189);
      ColorIndex164 = Color.FromRgb(0, 31, 129);
      ColorIndex165 = Color.FromRgb(86, 96, 129);
      ColorIndex166 = Color.FromRgb(0, 25, 104);
      ColorIndex167 = Color.FromRgb(69, 78, 104);
      ColorIndex168 = Color.FromRgb(0, 19, 79);
      ColorIndex169 = Color.FromRgb(53, 59, 79);
      // Pure blue equals ColorIndex5. The following groups raise red in steps of about 64.
      ColorIndex170 = Color.FromRgb(0, 0, 255);
      ColorIndex171 = Color.FromRgb(170, 170, 255);
      ColorIndex172 = Color.FromRgb(0, 0, 189);
      ColorIndex173 = Color.FromRgb(126, 126, 189);
      ColorIndex174 = Color.FromRgb(0, 0, 129);
      ColorIndex175 = Color.FromRgb(86, 86, 129);
      ColorIndex176 = Color.FromRgb(0, 0, 104);
      ColorIndex177 = Color.FromRgb(69, 69, 104);
      ColorIndex178 = Color.FromRgb(0, 0, 79);
      ColorIndex179 = Color.FromRgb(53, 53, 79);
      ColorIndex180 = Color.FromRgb(63, 0, 255);
      ColorIndex181 = Color.FromRgb(191, 170, 255);
      ColorIndex182 = Color.FromRgb(46, 0, 189);
      ColorIndex183 = Color.FromRgb(141, 126, 189);
      ColorIndex184 = Color.FromRgb(31, 0, 129);
      ColorIndex185 = Color.FromRgb(96, 86, 129);
      ColorIndex186 = Color.FromRgb(25, 0, 104);
      ColorIndex187 = Color.FromRgb(78, 69, 104);
      ColorIndex188 = Color.FromRgb(19, 0, 79);
      ColorIndex189 = Color.FromRgb(59, 53, 79);
      ColorIndex190 = Color.FromRgb(127, 0, 255);
      ColorIndex191 = Color.FromRgb(212, 170, 255);
      ColorIndex192 = Color.FromRgb(94, 0, 189);
      ColorIndex193 = Color.FromRgb(157, 126, 189);
      ColorIndex194 = Color.FromRgb(64, 0, 129);
      ColorIndex195 = Color.FromRgb(107, 86, 129);
      ColorIndex196 = Color.FromRgb(52, 0, 104);
      ColorIndex197 = Color.FromRgb(86, 69, 104);
      ColorIndex198 = Color.FromRgb(39, 0, 79);
      ColorIndex199 = Color.FromRgb(66, 53, 79);
      ColorIndex200 = Color.FromRgb(191, 0, 255);
      ColorIndex201 = Color.FromRgb(234, 170, 255);
      ColorIndex202 = Color.FromRgb(141, 0, 189);
      ColorIndex203 = Color.FromRgb(173, 126, 189);
      ColorIndex204 = Color.FromRgb(96, 0, 129);
      ColorIndex205 = Color.FromRgb(118, 86, 129);
      ColorIndex206 = Color.FromRgb(78, 0, 104);
      ColorIndex207 = Color.FromRgb(95, 69, 104);
      ColorIndex208 = Color.FromRgb(59, 0, 79);
      ColorIndex209 = Color.FromRgb(73, 53, 79);
      // This head equals ColorIndex6. The following groups lower blue back toward red.
      ColorIndex210 = Color.FromRgb(255, 0, 255);
      ColorIndex211 = Color.FromRgb(255, 170, 255);
      ColorIndex212 = Color.FromRgb(189, 0, 189);
      ColorIndex213 = Color.FromRgb(189, 126, 189);
      ColorIndex214 = Color.FromRgb(129, 0, 129);
      ColorIndex215 = Color.FromRgb(129, 86, 129);
      ColorIndex216 = Color.FromRgb(104, 0, 104);
      ColorIndex217 = Color.FromRgb(104, 69, 104);
      ColorIndex218 = Color.FromRgb(79, 0, 79);
      ColorIndex219 = Color.FromRgb(79, 53, 79);
      ColorIndex220 = Color.FromRgb(255, 0, 191);
      ColorIndex221 = Color.FromRgb(255, 170, 234);
      ColorIndex222 = Color.FromRgb(189, 0, 141);
      ColorIndex223 = Color.FromRgb(189, 126, 173);
      ColorIndex224 = Color.FromRgb(129, 0, 96);
      ColorIndex225 = Color.FromRgb(129, 86, 118);
      ColorIndex226 = Color.FromRgb(104, 0, 78);
      ColorIndex227 = Color.FromRgb(104, 69, 95);
      ColorIndex228 = Color.FromRgb(79, 0, 59);
      ColorIndex229 = Color.FromRgb(79, 53, 73);
      ColorIndex230 = Color.FromRgb(255, 0, 127);
      ColorIndex231 = Color.FromRgb(255, 170, 212);
      ColorIndex232 = Color.FromRgb(189, 0, 94);
      ColorIndex233 = Color.FromRgb(189, 126, 157);
      ColorIndex234 = Color.FromRgb(129, 0, 64);
      ColorIndex235 = Color.FromRgb(129, 86, 107);
      ColorIndex236 = Color.FromRgb(104, 0, 52);
      ColorIndex237 = Color.FromRgb(104, 69, 86);
      ColorIndex238 = Color.FromRgb(79, 0, 39);
      ColorIndex239 = Color.FromRgb(79, 53, 66);
      // The last group, with blue at 63, is one step away from the red group at 10, which closes
      // the cycle of 24 groups.
      ColorIndex240 = Color.FromRgb(255, 0, 63);
      ColorIndex241 = Color.FromRgb(255, 170, 191);
      ColorIndex242 = Color.FromRgb(189, 0, 46);
      ColorIndex243 = Color.FromRgb(189, 126, 141);
      ColorIndex244 = Color.FromRgb(129, 0, 31);
      ColorIndex245 = Color.FromRgb(129, 86, 96);
      ColorIndex246 = Color.FromRgb(104, 0, 25);
      ColorIndex247 = Color.FromRgb(104, 69, 78);
      ColorIndex248 = Color.FromRgb(79, 0, 19);
      // ColorIndex249 is the final entry of the last group and the last element of BasicColors.
      ColorIndex249 = Color.FromRgb(79, 53, 59);
      // Indices 250 to 255 form a gray ramp (51, 80, 105, 130, 190, 255). None of the three lists
      // includes them, so they can be read only through their own properties.
      ColorIndex250 = Color.FromRgb(51, 51, 51);
      ColorIndex251 = Color.FromRgb(80, 80, 80);
      ColorIndex252 = Color.FromRgb(105, 105, 105);
      ColorIndex253 = Color.FromRgb(130, 130, 130);
      ColorIndex254 = Color.FromRgb(190, 190, 190);
      // Same value as ColorIndex7.
      ColorIndex255 = Color.FromRgb(255, 255, 255);

      // One entry per group: the full-level head of each of the 24 groups at indices 10, 20, …,
      // 240, in group order. The list runs around the cycle starting from red.
      var standardColors = new List<Color> {
        ColorIndex10,
        ColorIndex20,
        ColorIndex30,
        ColorIndex40,
        ColorIndex50,
        ColorIndex60,
        ColorIndex70,
        ColorIndex80,
        ColorIndex90,
        ColorIndex100,
        ColorIndex110,
        ColorIndex120,
        ColorIndex130,
        ColorIndex140,
        ColorIndex150,
        ColorIndex160,
        ColorIndex170,
        ColorIndex180,
        ColorIndex190,
        ColorIndex200,
        ColorIndex210,
        ColorIndex220,
        ColorIndex230,
        ColorIndex240,
      };
      // Ten entries from indices 0 to 9, but not in index order. The six full mixes come first,
      // then black (0), the gray at 65 (8), the gray at 128 (9) and white (7) last, so the
      // neutrals run from dark to light after the colors.
      var mainColors = new List<Color> {
        ColorIndex1,
        ColorIndex2,
        ColorIndex3,
        ColorIndex4,
        ColorIndex5,
        ColorIndex6,
        ColorIndex0,
        ColorIndex8,
        ColorIndex9,
        ColorIndex7,
      };
      // All 240 grouped shades, 10 through 249, in index order. Position p holds ColorIndex(p +
      // 10); for example position 0 is ColorIndex10 and position 239 is ColorIndex249. The group
      // is p / 10, and p % 10 gives the level pair.
      var basicColors = new List<Color> {
        ColorIndex10,
        ColorIndex11,
        ColorIndex12,
        ColorIndex13,
        ColorIndex14,
        ColorIndex15,
        ColorIndex16,
        ColorIndex17,
        ColorIndex18,
        ColorIndex19,
        ColorIndex20,
        ColorIndex21,
        ColorIndex22,
        ColorIndex23,
        ColorIndex24,
        ColorIndex25,
        ColorIndex26,
        ColorIndex27,
        ColorIndex28,
        ColorIndex29,
        ColorIndex30,
        ColorIndex31,
        ColorIndex32,
        ColorIndex33,
        ColorIndex34,
        ColorIndex35,
        ColorIndex36,
        ColorIndex37,
        ColorIndex38,
        ColorIndex39,
        ColorIndex40,
        ColorIndex41,
        ColorIndex42,
        ColorIndex43,
        ColorIndex44,
        ColorIndex45,
        ColorIndex46,
        ColorIndex47,
        ColorIndex48,
        ColorIndex49,
        ColorIndex50,
        ColorIndex51,
        ColorIndex52,
        ColorIndex53,
        ColorIndex54,
        ColorIndex55,
        ColorIndex56,
        ColorIndex57,
        ColorIndex58,
        ColorIndex59,
        ColorIndex60,
        ColorIndex61,
        ColorIndex62,
        ColorIndex63,
        ColorIndex64,
        ColorIndex65,
        ColorIndex66,
        ColorIndex67,
        ColorIndex68,
        ColorIndex69,
        ColorIndex70,
        ColorIndex71,
        ColorIndex72,
        ColorIndex73,
        ColorIndex74,
        ColorIndex75,
        ColorIndex76,
        ColorIndex77,
        ColorIndex78,
        ColorIndex79,
        ColorIndex80,
        ColorIndex81,
        ColorIndex82,
        ColorIndex83,
        ColorIndex84,
        ColorIndex85,
        ColorIndex86,
        ColorIndex87,
        ColorIndex88,
        ColorIndex89,
        ColorIndex90,
        ColorIndex91,
        ColorIndex92,
        ColorIndex93,
        ColorIndex94,
        ColorIndex95,
        ColorIndex96,
        ColorIndex97,
        ColorIndex98,
        ColorIndex99,
        ColorIndex100,
        ColorIndex101,
        ColorIndex102,
        ColorIndex103,
        ColorIndex104,
        ColorIndex105,
        ColorIndex106,
        ColorIndex107,
        ColorIndex108,
        ColorIndex109,
        ColorIndex110,
        ColorIndex111,
        ColorIndex112,
        ColorIndex113,
        ColorIndex114,
        ColorIndex115,
        ColorIndex116,
        ColorIndex117,
        ColorIndex118,
        ColorIndex119,
        ColorIndex120,
        ColorIndex121,
        ColorIndex122,
        ColorIndex123,
        ColorIndex124,
        ColorIndex125,
        ColorIndex126,
        ColorIndex127,
        ColorIndex128,
        ColorIndex129,
        ColorIndex130,
        ColorIndex131,
        ColorIndex132,
        ColorIndex133,
        ColorIndex134,
        ColorIndex135,
        ColorIndex136,
        ColorIndex137,
        ColorIndex138,
        ColorIndex139,
        ColorIndex140,
        ColorIndex141,
        ColorIndex142,
        ColorIndex143,
        ColorIndex144,
        ColorIndex145,
        ColorIndex146,
        ColorIndex147,
        ColorIndex148,
        ColorIndex149,
        ColorIndex150,
        ColorIndex151,
        ColorIndex152,
        ColorIndex153,
        ColorIndex154,
        ColorIndex155,
        ColorIndex156,
        ColorIndex157,
        ColorIndex158,
        ColorIndex159,
        ColorIndex160,
        ColorIndex161,
        ColorIndex162,
        ColorIndex163,
        ColorIndex164,
        ColorIndex165,
        ColorIndex166,
        ColorIndex167,
        ColorIndex168,
        ColorIndex169,
        ColorIndex170,
        ColorIndex171,
        ColorIndex172,
        ColorIndex173,
        ColorIndex174,
        ColorIndex175,
        ColorIndex176,
        ColorIndex177,
        ColorIndex178,
        ColorIndex179,
        ColorIndex180,
        ColorIndex181,
        ColorIndex182,
        ColorIndex183,
        ColorIndex184,
        ColorIndex185,
        ColorIndex186,
        ColorIndex187,
        ColorIndex188,
        ColorIndex189,
        ColorIndex190,
        ColorIndex191,
        ColorIndex192,
        ColorIndex193,
        ColorIndex194,
        ColorIndex195,
        ColorIndex196,
        ColorIndex197,
        ColorIndex198,
        ColorIndex199,
        ColorIndex200,
        ColorIndex201,
        ColorIndex202,
        ColorIndex203,
        ColorIndex204,
        ColorIndex205,
        ColorIndex206,
        ColorIndex207,
        ColorIndex208,
        ColorIndex209,
        ColorIndex210,
        ColorIndex211,
        ColorIndex212,
        ColorIndex213,
        ColorIndex214,
        ColorIndex215,
        ColorIndex216,
        ColorIndex217,
        ColorIndex218,
        ColorIndex219,
        ColorIndex220,
        ColorIndex221,
        ColorIndex222,
        ColorIndex223,
        ColorIndex224,
        ColorIndex225,
        ColorIndex226,
        ColorIndex227,
        ColorIndex228,
        ColorIndex229,
        ColorIndex230,
        ColorIndex231,
        ColorIndex232,
        ColorIndex233,
        ColorIndex234,
        ColorIndex235,
        ColorIndex236,
        ColorIndex237,
        ColorIndex238,
        ColorIndex239,
        ColorIndex240,
        ColorIndex241,
        ColorIndex242,
        ColorIndex243,
        ColorIndex244,
        ColorIndex245,
        ColorIndex246,
        ColorIndex247,
        ColorIndex248,
        ColorIndex249,
      };

      // Assigned only after all 256 properties are set. Color is a struct, so each list entry is a
      // copy taken when the list was built. Building a list before the assignments above would
      // fill it with default colors.
      StandardColors = standardColors;
      // Every reader gets the same List instance, so a change made through the IList interface is
      // seen by all other callers.
      MainColors = mainColors;
      // Holds 240 entries, ten times the count of StandardColors. StandardColors entry k appears
      // here at position 10 × k.
      BasicColors = basicColors;
    }

    /// <summary>
    /// Each of the 256 properties returns a Color struct, so every read is a copy, and changing the
    /// copy does not alter the table. The private setter is used only by the static constructor.
    /// </summary>
    public static Color ColorIndex0 {get; private set;}
    public static Color ColorIndex1 {get; private set;}
    public static Color ColorIndex2 {get; private set;}
    public static Color ColorIndex3 {get; private set;}
    public static Color ColorIndex4 {get; private set;}
    public static Color ColorIndex5 {get; private set;}
    public static Color ColorIndex6 {get; private set;}
    /// <summary>
    /// Also the last entry of MainColors.
    /// </summary>
    public static Color ColorIndex7 {get; private set;}
    public static Color ColorIndex8 {get; private set;}
    public static Color ColorIndex9 {get; private set;}
    /// <summary>
    /// First grouped shade, and the first entry of both StandardColors and BasicColors.
    /// </summary>
    public static Color ColorIndex10 {get; private set;}
    public static Color ColorIndex11 {get; private set;}
    public static Color ColorIndex12 {get; private set;}
    public static Color ColorIndex13 {get; private set;}
    public static Color ColorIndex14 {get; private set;}
    public static Color ColorIndex15 {get; private set;}
    public static Color ColorIndex16 {get; private set;}
    public static Color ColorIndex17 {get; private set;}
    public static Color ColorIndex18 {get; private set;}
    public static Color ColorIndex19 {get; private set;}
    public static Color ColorIndex20 {get; private set;}
    public static Color ColorIndex21 {get; private set;}
    public static Color ColorIndex22 {get; private set;}
    public static Color ColorIndex23 {get; private set;}
    public static Color ColorIndex24 {get; private set;}
    public static Color ColorIndex25 {get; private set;}
    public static Color ColorIndex26 {get; private set;}
    public static Color ColorIndex27 {get; private set;}
    public static Color ColorIndex28 {get; private set;}
    public static Color ColorIndex29 {get; private set;}
    public static Color ColorIndex30 {get; private set;}
    public static Color ColorIndex31 {get; private set;}
    public static Color ColorIndex32 {get; private set;}
    public static Color ColorIndex33 {get; private set;}
    public static Color ColorIndex34 {get; private set;}
    public static Color ColorIndex35 {get; private set;}
    public static Color ColorIndex36 {get; private set;}
    public static Color ColorIndex37 {get; private set;}
    public static Color ColorIndex38 {get; private set;}
    public static Color ColorIndex39 {get; private set;}
    public static Color ColorIndex40 {get; private set;}
    public static Color ColorIndex41 {get; private set;}
    public static Color ColorIndex42 {get; private set;}
    public static Color ColorIndex43 {get; private set;}
    public static Color ColorIndex44 {get; private set;}
    public static Color ColorIndex45 {get; private set;}
    public static Color ColorIndex46 {get; private set;}
    public static Color ColorIndex47 {get; private set;}
    public static Color ColorIndex48 {get; private set;}
    public static Color ColorIndex49 {get; private set;}
    public static Color ColorIndex50 {get; private set;}
    public static Color ColorIndex51 {get; private set;}
    public static Color ColorIndex52 {get; private set;}
    public static Color ColorIndex53 {get; private set;}
    public static Color ColorIndex54 {get; private set;}
    public static Color ColorIndex55 {get; private set;}
    public static Color ColorIndex56 {get; private set;}
    public static Color ColorIndex57 {get; private set;}
    public static Color ColorIndex58 {get; private set;}
    public static Color ColorIndex59 {get; private set;}
    public static Color ColorIndex60 {get; private set;}
    public static Color ColorIndex61 {get; private set;}
    public static Color ColorIndex62 {get; private set;}
    public static Color ColorIndex63 {get; private set;}
    public static Color ColorIndex64 {get; private set;}
    public static Color ColorIndex65 {get; private set;}
    public static Color ColorIndex66 {get; private set;}
    public static Color ColorIndex67 {get; private set;}
    public static Color ColorIndex68 {get; private set;}
    public static Color ColorIndex69 {get; private set;}
    public static Color ColorIndex70 {get; private set;}
    public static Color ColorIndex71 {get; private set;}
    public static Color ColorIndex72 {get; private set;}
    public static Color ColorIndex73 {get; private set;}
    public static Color ColorIndex74 {get; private set;}
    public static Color ColorIndex75 {get; private set;}
    public static Color ColorIndex76 {get; private set;}
    public static Color ColorIndex77 {get; private set;}
    public static Color ColorIndex78 {get; private set;}
    public static Color ColorIndex79 {get; private set;}
    public static Color ColorIndex80 {get; private set;}
    public static Color ColorIndex81 {get; private set;}
    public static Color ColorIndex82 {get; private set;}
    public static Color ColorIndex83 {get; private set;}
    public static Color ColorIndex84 {get; private set;}
    public static Color ColorIndex85 {get; private set;}
    public static Color ColorIndex86 {get; private set;}
    public static Color ColorIndex87 {get; private set;}
    public static Color ColorIndex88 {get; private set;}
    public static Color ColorIndex89 {get; private set;}
    public static Color ColorIndex90 {get; private set;}
    public static Color ColorIndex91 {get; private set;}
    public static Color ColorIndex92 {get; private set;}
    public static Color ColorIndex93 {get; private set;}
    public static Color ColorIndex94 {get; private set;}
    public static Color ColorIndex95 {get; private set;}
    public static Color ColorIndex96 {get; private set;}
    public static Color ColorIndex97 {get; private set;}
    public static Color ColorIndex98 {get; private set;}
    public static Color ColorIndex99 {get; private set;}
    public static Color ColorIndex100 {get; private set;}
    public static Color ColorIndex101 {get; private set;}
    public static Color ColorIndex102 {get; private set;}
    public static Color ColorIndex103 {get; private set;}
    public static Color ColorIndex104 {get; private set;}
    public static Color ColorIndex105 {get; private set;}
    public static Color ColorIndex106 {get; private set;}
    public static Color ColorIndex107 {get; private set;}
    public static Color ColorIndex108 {get; private set;}
    public static Color ColorIndex109 {get; private set;}
    public static Color ColorIndex110 {get; private set;}
    public static Color ColorIndex111 {get; private set;}
    public static Color ColorIndex112 {get; private set;}
    public static Color ColorIndex113 {get; private set;}
    public static Color ColorIndex114 {get; private set;}
    public static Color ColorIndex115 {get; private set;}
    public static Color ColorIndex116 {get; private set;}
    public static Color ColorIndex117 {get; private set;}
    public static Color ColorIndex118 {get; private set;}
    public static Color ColorIndex119 {get; private set;}
    public static Color ColorIndex120 {get; private set;}
    public static Color ColorIndex121 {get; private set;}
    public static Color ColorIndex122 {get; private set;}
    public static Color ColorIndex123 {get; private set;}
    public static Color ColorIndex124 {get; private set;}
    public static Color ColorIndex125 {get; private set;}
    public static Color ColorIndex126 {get; private set;}
    public static Color ColorIndex127 {get; private set;}
    public static Color ColorIndex128 {get; private set;}
    public static Color ColorIndex129 {get; private set;}
    public static Color ColorIndex130 {get; private set;}
    public static Color ColorIndex131 {get; private set;}
    public static Color ColorIndex132 {get; private set;}
    public static Color ColorIndex133 {get; private set;}
    public static Color ColorIndex134 {get; private set;}
    public static Color ColorIndex135 {get; private set;}
    public static Color ColorIndex136 {get; private set;}
    public static Color ColorIndex137 {get; private set;}
    public static Color ColorIndex138 {get; private set;}
    public static Color ColorIndex139 {get; private set;}
    public static Color ColorIndex140 {get; private set;}
    public static Color ColorIndex141 {get; private set;}
    public static Color ColorIndex142 {get; private set;}
    public static Color ColorIndex143 {get; private set;}
    public static Color ColorIndex144 {get; private set;}
    public static Color ColorIndex145 {get; private set;}
    public static Color ColorIndex146 {get; private set;}
    public static Color ColorIndex147 {get; private set;}
    public static Color ColorIndex148 {get; private set;}
    public static Color ColorIndex149 {get; private set;}
    public static Color ColorIndex150 {get; private set;}
    public static Color ColorIndex151 {get; private set;}
    public static Color ColorIndex152 {get; private set;}
    public static Color ColorIndex153 {get; private set;}
    public static Color ColorIndex154 {get; private set;}
    public static Color ColorIndex155 {get; private set;}
    public static Color ColorIndex156 {get; private set;}
    public static Color ColorIndex157 {get; private set;}
    public static Color ColorIndex158 {get; private set;}
    public static Color ColorIndex159 {get; private set;}
    public static Color ColorIndex160 {get; private set;}
    public static Color ColorIndex161 {get; private set;}
    public static Color ColorIndex162 {get; private set;}
    public static Color ColorIndex163 {get; private set;}
    public static Color ColorIndex164 {get; private set;}
    public static Color ColorIndex165 {get; private set;}
    public static Color ColorIndex166 {get; private set;}
    public static Color ColorIndex167 {get; private set;}
    public static Color ColorIndex168 {get; private set;}
    public static Color ColorIndex169 {get; private set;}
    public static Color ColorIndex170 {get; private set;}
    public static Color ColorIndex171 {get; private set;}
    public static Color ColorIndex172 {get; private set;}
    public static Color ColorIndex173 {get; private set;}
    public static Color ColorIndex174 {get; private set;}
    public static Color ColorIndex175 {get; private set;}
    public static Color ColorIndex176 {get; private set;}
    public static Color ColorIndex177 {get; private set;}
    public static Color ColorIndex178 {get; private set;}
    public static Color ColorIndex179 {get; private set;}
    public static Color ColorIndex180 {get; private set;}
    public static Color ColorIndex181 {get; private set;}
    public static Color ColorIndex182 {get; private set;}
    public static Color ColorIndex183 {get; private set;}
    public static Color ColorIndex184 {get; private set;}
    public static Color ColorIndex185 {get; private set;}
    public static Color ColorIndex186 {get; private set;}
    public static Color ColorIndex187 {get; private set;}
    public static Color ColorIndex188 {get; private set;}
    public static Color ColorIndex189 {get; private set;}
    public static Color ColorIndex190 {get; private set;}
    public static Color ColorIndex191 {get; private set;}
    public static Color ColorIndex192 {get; private set;}
    public static Color ColorIndex193 {get; private set;}
    public static Color ColorIndex194 {get; private set;}
    public static Color ColorIndex195 {get; private set;}
    public static Color ColorIndex196 {get; private set;}
    public static Color ColorIndex197 {get; private set;}
    public static Color ColorIndex198 {get; private set;}
    public static Color ColorIndex199 {get; private set;}
    public static Color ColorIndex200 {get; private set;}
    public static Color ColorIndex201 {get; private set;}
    public static Color ColorIndex202 {get; private set;}
    public static Color ColorIndex203 {get; private set;}
    public static Color ColorIndex204 {get; private set;}
    public static Color ColorIndex205 {get; private set;}
    public static Color ColorIndex206 {get; private set;}
    public static Color ColorIndex207 {get; private set;}
    public static Color ColorIndex208 {get; private set;}
    public static Color ColorIndex209 {get; private set;}
    public static Color ColorIndex210 {get; private set;}
    public static Color ColorIndex211 {get; private set;}
    public static Color ColorIndex212 {get; private set;}
    public static Color ColorIndex213 {get; private set;}
    public static Color ColorIndex214 {get; private set;}
    public static Color ColorIndex215 {get; private set;}
    public static Color ColorIndex216 {get; private set;}
    public static Color ColorIndex217 {get; private set;}
    public static Color ColorIndex218 {get; private set;}
    public static Color ColorIndex219 {get; private set;}
    public static Color ColorIndex220 {get; private set;}
    public static Color ColorIndex221 {get; private set;}
    public static Color ColorIndex222 {get; private set;}
    public static Color ColorIndex223 {get; private set;}
    public static Color ColorIndex224 {get; private set;}
    public static Color ColorIndex225 {get; private set;}
    public static Color ColorIndex226 {get; private set;}
    public static Color ColorIndex227 {get; private set;}
    public static Color ColorIndex228 {get; private set;}
    public static Color ColorIndex229 {get; private set;}
    public static Color ColorIndex230 {get; private set;}
    public static Color ColorIndex231 {get; private set;}
    public static Color ColorIndex232 {get; private set;}
    public static Color ColorIndex233 {get; private set;}
    public static Color ColorIndex234 {get; private set;}
    public static Color ColorIndex235 {get; private set;}
    public static Color ColorIndex236 {get; private set;}
    public static Color ColorIndex237 {get; private set;}
    public static Color ColorIndex238 {get; private set;}
    public static Color ColorIndex239 {get; private set;}
    public static Color ColorIndex240 {get; private set;}
    public static Color ColorIndex241 {get; private set;}
    public static Color ColorIndex242 {get; private set;}
    public static Color ColorIndex243 {get; private set;}
    public static Color ColorIndex244 {get; private set;}
    public static Color ColorIndex245 {get; private set;}
    public static Color ColorIndex246 {get; private set;}
    public static Color ColorIndex247 {get; private set;}
    public static Color ColorIndex248 {get; private set;}
    /// <summary>
    /// Last grouped shade and the end of BasicColors.
    /// </summary>
    public static Color ColorIndex249 {get; private set;}
    /// <summary>
    /// Start of the gray ramp that none of the lists holds.
    /// </summary>
    public static Color ColorIndex250 {get; private set;}
    public static Color ColorIndex251 {get; private set;}
    public static Color ColorIndex252 {get; private set;}
    public static Color ColorIndex253 {get; private set;}
    public static Color ColorIndex254 {get; private set;}
    /// <summary>
    /// Highest index, with the same value as ColorIndex7.
    /// </summary>
    public static Color ColorIndex255 {get; private set;}

    /// <summary>
    /// 24 entries, one per shade group, read in the group order set in the constructor.
    /// </summary>
    public static IList<Color> StandardColors {get; private set;}
    /// <summary>
    /// 10 entries from indices 0 to 9, in the order set in the constructor rather than by index.
    /// </summary>
    public static IList<Color> MainColors {get; private set;}
    /// <summary>
    /// 240 entries covering every grouped shade. It is the only list that holds the lighter and
    /// darker levels.
    /// </summary>
    public static IList<Color> BasicColors {get; private set;}

  }

}
