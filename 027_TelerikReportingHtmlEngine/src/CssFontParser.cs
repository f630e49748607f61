/*
 * Turns CSS font declarations and the HTML font size attribute into settings on an IStyle's Font.
 * Parse dispatches on the hyphen-split property name. The shorthand path tokenizes the value with
 * SplitMultiValue, and ApplyFont tries each token first as a weight, then as a size, style and
 * family. Sizes go through CssParser.ConvertUnit for absolute lengths and fall back to
 * ConvertFontSize for keywords, legacy 1–7 sizes, heading names and percentages. ConvertFontSize
 * scales either the base style's size or the style's current size, which stands as the parent
 * size.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    internal static class CssFontParser
    {
        /// <summary>
        /// baseStyle's Font.Size is the reference for absolute keywords such as "large"; style's
        /// current Font.Size is the parent size for "smaller", "larger" and percentages.
        /// </summary>
        public static void Parse(string[] names, string value, IStyle style, IStyle baseStyle)
        {
            switch (names.Length)
            {
                case 1: //font-*
                    ApplyFont(value, style, baseStyle);
                    break;

                case 2: //font-size || font-style || font-variant || font-weight
                    switch (names[1])
                    {
                        case "family":
                            ApplyFontFamily(value, style);
                            break;

                        case "size":
                            ApplyFontSize(value, style, baseStyle);
                            break;

                        case "stretch":
                            ApplyFontStretch(value, style);
                            break;

                        case "style":
                            ApplyFontStyle(value, style);
                            break;

                        case "variant":
                            ApplyFontVariant(value, style);
                            break;

                        case "weight":
                            ApplyFontWeight(value, style);
                            break;

                        default:
                            break;
                    }
                    break;

                case 3:
                    // Among three-part names, only font-size-adjust is routed anywhere.
                    if ("size" == names[1] && "adjust" == names[2])
                    {
                        ApplyFontSizeHeight(value, style);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The value must parse as an integer. Values above 7 are clamped to 7, so "9" becomes base
        /// size × 3.0. Values below 1 and non-numeric text leave the size unchanged.
        /// </summary>
        public static void ApplySizeTagAttribute(string value, IStyle style, IStyle baseStyle)
        {
            int size;
            if (int.TryParse(value, out size))
            {
                if (size > 7)
                {
                    size = 7;
                }
                if (size < 1)
                {
                    return;
                }

                // The clamped number is turned back into a string so that it hits the "1".."7"
                // cases of the keyword table.
                style.Font.Size = ConvertFontSize(size.ToString(), style.Font.Size, baseStyle.Font.Size);
            }
        }
        
        internal static void ApplyFontSize(string value, IStyle style, IStyle baseStyle)
        {
            // ConvertUnit returns Unit.Empty for "%" and "em" values and for text without digits,
            // so keywords and percentages reach ConvertFontSize.
            Unit fontSize = CssParser.ConvertUnit(value);
            if (Unit.Empty == fontSize)
            {
                fontSize = ConvertFontSize(value, style.Font.Size, baseStyle.Font.Size);
            }
            // If neither conversion yields a unit, the current size is kept.
            if (Unit.Empty != fontSize)
            {
                style.Font.Size = fontSize;
            }
        }

        /// <summary>
        /// Absolute keywords, legacy sizes and heading names scale baseSize: with a 10pt base,
        /// "large", "4" and "h3" all give 12pt. Relative keywords scale parentSize: a 10pt parent
        /// and "smaller" give 8.6pt.
        /// </summary>
        private static Unit ConvertFontSize(string value, Unit parentSize, Unit baseSize)
        {
            switch (value)
            {
                case "xx-small":
                case "1":
                case "h6":
                    return baseSize * 0.6;

                case "x-small":
                    return baseSize * 0.75;

                case "small":
                case "2":
                case "h5":
                    return baseSize * 0.89;

                case "medium":
                case "3":
                case "h4":
                    return baseSize;

                case "large":
                case "4":
                case "h3":
                    return baseSize * 1.2;

                case "x-large":
                case "5":
                case "h2":
                    return baseSize * 1.5;

                case "xx-large":
                case "6":
                case "h1":
                    return baseSize * 2.0;

                case "7":
                    return baseSize * 3.0;

                case "smaller":
                    return parentSize * 0.86;

                case "larger":
                    return parentSize * 1.2;

                default:
                    
                    // ConvertPercent returns NaN when there is no "n%" number.
                    // float.NaN.Equals(NaN) is true, while NaN == NaN is false, so Equals is what
                    // detects the miss. "150%" on a 10pt parent gives 15pt.
                    float percents = CssParser.ConvertPercent(value);
                    if (!float.NaN.Equals(percents))
                    {
                        return parentSize * percents / 100;
                    }
                    
                    break;
            }

            // Values that reach this line are neither keywords nor percentages, so an "em" value
            // such as "2em" ends as Unit.Empty and changes nothing.
            return CssParser.ConvertUnit(value);
        }

        /// <summary>
        /// Only the text before the first comma is kept, so fallback families are dropped. Without
        /// quotes, "bold 12px Arial, serif" yields the Any tokens "bold", "12px" and "Arial".
        /// </summary>
        internal static IEnumerable<FontValueInfo> SplitMultiValue(string multiValue)
        {
            // get text before possible fallbacks (separated by commas)
            int commaIndex = multiValue.IndexOf(',');
            if (commaIndex >= 0)
            {
                multiValue = multiValue.Substring(0, commaIndex);
            }

            char[] quotes = { '"', '\'' };
            foreach (char quote in quotes)
            {
                if (-1 < multiValue.IndexOf(quote))
                {
                    // The double quote is checked before the single quote, and the first quote
                    // character found decides the parse; yield break stops the plain space split
                    // from also running.
                    foreach (var value in GetQuotedValues(multiValue, quote))
                    {
                        yield return value;
                    }
                    yield break;
                }
            }

            string[] tokens = multiValue.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var token in tokens)
            {
                yield return new FontValueInfo {
                    Type = FontValueType.Any,
                    Value = token
                };
            }
        }

        private static IEnumerable<FontValueInfo> GetQuotedValues(string multiValue, char quote)
        {
            // Each match is either a quoted run, captured without its quotes in "font", or a run
            // of word characters in "any", plus trailing whitespace. For "italic 'My Font'" this
            // yields "italic" as Any and "My Font" as Font.
            string p = string.Format(@"(?:{0}(?<font>[^{0}]*){0}|(?<any>\w+))\s*", quote);
            var valueMatches = Regex.Matches(multiValue, p);
            foreach (Match valueMatch in valueMatches)
            {
                System.Text.RegularExpressions.Group group = valueMatch.Groups["any"];
                if (group.Success)
                {
                    yield return new FontValueInfo
                    {
                        Type = FontValueType.Any,
                        Value = group.Value
                    };
                    continue;
                }

                group = valueMatch.Groups["font"];
                if (group.Success)
                {
                    yield return new FontValueInfo
                    {
                        Type = FontValueType.Font,
                        Value = group.Value
                    };
                }
            }
        }

        /// <summary>
        /// Quoted tokens only set the family. Unquoted tokens that are weights stop there. Every
        /// other unquoted token, size tokens included, is also passed to ApplyFontFamily, so the
        /// last such token sets Font.Name: in "italic 12px Arial", Arial wins.
        /// </summary>
        internal static void ApplyFont(string multiValue, IStyle style, IStyle baseStyle)
        {
            foreach (var valueInfo in SplitMultiValue(multiValue))
            {
                string value = valueInfo.Value;

                switch (valueInfo.Type)
                {
                    case FontValueType.Any:
                        if (ApplyFontWeight(value, style))
                        {
                            // font is only bold/normal
                            continue;
                        }

                        int slashIndex = value.IndexOf('/');
                        // In "12px/1.5" only "12px" is applied as a size and the line height after
                        // the slash is not used. A leading slash (index 0) goes to the else
                        // branch.
                        if (slashIndex > 0)
                        {
                            ApplyFontSize(value.Substring(0, slashIndex), style, baseStyle);
                        }
                        else
                        {
                            ApplyFontSize(value, style, baseStyle);
                            ApplyFontStretch(value, style);
                            ApplyFontStyle(value, style);
                            ApplyFontVariant(value, style);
                        }

                        ApplyFontFamily(value, style);
                        break;
                    case FontValueType.Font:
                        ApplyFontFamily(value, style);
                        break;
                }
            }
        }

        private static void ApplyFontStretch(string value, IStyle style)
        {
        }

        private static void ApplyFontVariant(string value, IStyle style)
        {
        }

        /// <summary>
        /// Takes the first comma-separated name, trims it and strips every quote: "'My Font',
        /// serif" gives My Font. A name that ends up empty leaves Font.Name unchanged.
        /// </summary>
        public static void ApplyFontFamily(string multiValue, IStyle style)
        {
            string[] values = multiValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            
            if (0 < values.Length)
            {
                string fontName = values[0].Trim();
                fontName = fontName.Replace("'", "");
                fontName = fontName.Replace("\"", "");
                if (string.Empty != fontName)
                {
                    style.Font.Name = fontName;
                }
            }
        }

        private static void ApplyFontStyle(string value, IStyle style)
        {
            // "oblique" is treated as italic; other values leave Italic unchanged.
            switch (value)
            {
                case "normal":
                    style.Font.Italic = false;
                    break;

                case "italic":
                case "oblique":
                    style.Font.Italic = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true only for a recognised weight, and ApplyFont uses that result to skip the
        /// token's other handlers. 100–600, "normal" and "lighter" clear Bold; 700–900, "bold" and
        /// "bolder" set it, without regard to the inherited weight.
        /// </summary>
        private static bool ApplyFontWeight(string value, IStyle style)
        {
            const string NormalValue = "normal";
            switch (value)
            {
                case NormalValue:
                case "lighter":
                case "100":
                case "200":
                case "300":
                case "400":
                case "500":
                case "600":
                    style.Font.Bold = false;
                    break;

                case "bold":
                case "bolder":
                case "700":
                case "800":
                case "900":
                    style.Font.Bold = true;
                    break;

                default:
                    return false;
            }

            return true;
        }

        private static void ApplyFontSizeHeight(string value, IStyle style)
        {
        }
    }
}
