/*
 * Converts an item type code held in an untyped object into the ItemType enum by matching the
 * code's text form against a fixed table. The one static helper keeps no state and calls nothing
 * but ToString on its argument, so no call order applies. Codes missing from the table, and a null
 * input, return the zero ItemType value instead of throwing.
 */
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Newtonsoft.Json;
using NLog;
using RestSharp;

namespace Alrinor.Sprout.Service.Clients.Bricsys247;

internal sealed partial class Bricsys247Client : IBricsys247Client
{
    /// <summary>
    /// Only the exact text from ToString counts: a boxed int 40 gives "40" and maps to 4, while the
    /// strings "040", " 40" or "40.0" match nothing and yield 0. Each result is a cast from an
    /// integer, so the enum gets that number whether or not it declares a member for it.
    /// </summary>
    private static ItemType ToItemType(object value)
    {
        // The null-conditional turns a null argument into a null string, which matches no case
        // label and falls through to the zero return at the end.
        switch (value?.ToString())
        {
            // Listed codes from "10" to "990" that end in zero map to the code divided by ten, so
            // "40" gives 4 and "990" gives 99. Multiples of ten not listed here, such as "80" or
            // "130", return 0.
            case "10":
                return (ItemType)1;
            case "20":
                return (ItemType)2;
            case "30":
                return (ItemType)3;
            case "40":
                return (ItemType)4;
            case "50":
                return (ItemType)5;
            case "60":
                return (ItemType)6;
            case "70":
                return (ItemType)7;
            case "90":
                return (ItemType)9;
            case "100":
                return (ItemType)10;
            case "110":
                return (ItemType)11;
            case "120":
                return (ItemType)12;
            case "140":
                return (ItemType)14;
            case "160":
                return (ItemType)16;
            case "170":
                return (ItemType)17;
            case "180":
                return (ItemType)18;
            case "190":
                return (ItemType)19;
            case "210":
                return (ItemType)21;
            case "220":
                return (ItemType)22;
            case "240":
                return (ItemType)24;
            case "260":
                return (ItemType)26;
            case "270":
                return (ItemType)27;
            case "280":
                return (ItemType)28;
            case "290":
                return (ItemType)29;
            case "300":
                return (ItemType)30;
            case "310":
                return (ItemType)31;
            case "320":
                return (ItemType)32;
            case "330":
                return (ItemType)33;
            case "340":
                return (ItemType)34;
            case "360":
                return (ItemType)36;
            case "370":
                return (ItemType)37;
            case "380":
                return (ItemType)38;
            case "400":
                return (ItemType)40;
            case "420":
                return (ItemType)42;
            case "430":
                return (ItemType)43;
            case "440":
                return (ItemType)44;
            case "450":
                return (ItemType)45;
            case "460":
                return (ItemType)46;
            case "470":
                return (ItemType)47;
            case "480":
                return (ItemType)48;
            case "490":
                return (ItemType)49;
            case "500":
                return (ItemType)50;
            case "520":
                return (ItemType)52;
            case "530":
                return (ItemType)53;
            case "570":
                return (ItemType)57;
            case "580":
                return (ItemType)58;
            case "590":
                return (ItemType)59;
            case "600":
                return (ItemType)60;
            case "610":
                return (ItemType)61;
            case "620":
                return (ItemType)62;
            case "650":
                return (ItemType)65;
            case "660":
                return (ItemType)66;
            case "670":
                return (ItemType)67;
            case "680":
                return (ItemType)68;
            case "700":
                return (ItemType)70;
            case "710":
                return (ItemType)71;
            case "720":
                return (ItemType)72;
            case "820":
                return (ItemType)82;
            case "840":
                return (ItemType)84;
            case "850":
                return (ItemType)85;
            case "860":
                return (ItemType)86;
            case "870":
                return (ItemType)87;
            case "880":
                return (ItemType)88;
            case "890":
                return (ItemType)89;
            case "900":
                return (ItemType)90;
            case "910":
                return (ItemType)91;
            case "920":
                return (ItemType)92;
            case "930":
                return (ItemType)93;
            case "940":
                return (ItemType)94;
            case "950":
                return (ItemType)95;
            case "960":
                return (ItemType)96;
            case "970":
                return (ItemType)97;
            case "980":
                return (ItemType)98;
            case "990":
                return (ItemType)99;
            // The four-digit "1000" follows the same divide-by-ten rule and gives 100, so it does
            // not clash with the three-digit codes that start below.
            case "1000":
                return (ItemType)100;
            // From "101" on, three-digit codes that do not end in zero map to the same number, so
            // "101" gives 101 and not 10. The order of cases in this run does not matter, because
            // labels match only on exact text.
            case "101":
                return (ItemType)101;
            case "102":
                return (ItemType)102;
            case "103":
                return (ItemType)103;
            case "104":
                return (ItemType)104;
            case "105":
                return (ItemType)105;
            case "106":
                return (ItemType)106;
            case "108":
                return (ItemType)108;
            case "109":
                return (ItemType)109;
            case "107":
                return (ItemType)107;
            // "1100" is divided by ten to give 110, which falls between 109 and 111 of the
            // same-number run. A plain "110" instead matches the earlier case and gives 11.
            case "1100":
                return (ItemType)110;
            case "111":
                return (ItemType)111;
            case "112":
                return (ItemType)112;
            case "123":
                return (ItemType)123;
            case "124":
                return (ItemType)124;
            case "125":
                return (ItemType)125;
            case "126":
                return (ItemType)126;
            case "127":
                return (ItemType)127;
            case "128":
                return (ItemType)128;
            case "129":
                return (ItemType)129;
            // The codes "994" to "998" map unchanged, while "990" above divides down to 99, so the
            // two rules are kept apart here only by the exact text.
            case "994":
                return (ItemType)994;
            case "995":
                return (ItemType)995;
            case "996":
                return (ItemType)996;
            case "997":
                return (ItemType)997;
            case "998":
                return (ItemType)998;
        }
        // Any text not listed ends here as ItemType 0, which callers get instead of an exception.
        return (ItemType)0;
    }
}
