/*
 * Entry point for inline CSS. ParseStyleAttribute lowercases a style attribute, splits it into
 * declarations on ';' and each declaration into name and value on ':'. CssPropertyToStyle then
 * hands each pair to the parser for its property family, chosen by the first hyphen-separated part
 * of the name. Shared helpers turn CSS text into colors, units and percentages, and
 * ParseMultiValue expands one-to-four-value shorthands into per-side values. Text that cannot be
 * read converts to Color.Empty, Unit.Empty or NaN, which the callers shown treat as a reason to
 * leave the style untouched.
 */
using System;
using Telerik.Reporting.Drawing;
using System.Globalization;
using System.Drawing;
using TypeConverter = System.ComponentModel.TypeConverter;
using TypeDescriptor = System.ComponentModel.TypeDescriptor;
using System.Text.RegularExpressions;

namespace Telerik.Reporting.HtmlEngine
{
    internal static class CssParser
    {
        public static void ParseStyleAttribute(string attributeValue, IStyle style, IStyle baseStyle)
        {
            if (string.Empty != attributeValue)
            {
                // Lowercasing with the invariant culture lets every downstream keyword match be
                // exact. Font family names are lowercased along with everything else.
                attributeValue = attributeValue.Trim().ToLower(CultureInfo.InvariantCulture);
                string[] properties = attributeValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                string[] propertyInfo;
                string name;
                string value;

                foreach (string property in properties)
                {
                    // Splitting on every colon means a value that itself contains a colon yields
                    // more than two parts, and that declaration is skipped.
                    propertyInfo = property.Trim().Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (2 == propertyInfo.Length)
                    {
                        name = propertyInfo[0].Trim();
                        value = propertyInfo[1].Trim();
                        if (string.Empty != name && string.Empty != value)
                        {
                            CssPropertyToStyle(name, value, style, baseStyle);
                        }
                    }
                }
            }
        }

        private static void CssPropertyToStyle(string name, string value, IStyle style, IStyle baseStyle)
        {
            // Spaces are removed before splitting on '-', so "font-size" becomes ["font","size"].
            // "color" and "text" both go to CssTextParser, and unknown families are ignored.
            string[] names = name.Replace(" ", "").Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (0 == names.Length)
            {
                return;
            }

            switch (names[0])
            {
                case "background":
                    CssBackgroundParser.Parse(names, value, style);
                    break;

                case "border":
                    CssBorderParser.Parse(names, value, style);
                    break;

                case "color":
                case "text":
                    CssTextParser.Parse(names, value, style);
                    break;

                case "font":
                    CssFontParser.Parse(names, value, style, baseStyle);
                    break;

                case "padding":
                    CssPaddingParser.Parse(names, value, style);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Follows CSS side order. "1px 2px 3px" gives top 1px, right and left 2px, bottom 3px. A
        /// single value fills only DefaultValue. Zero or more than four values return a result with
        /// nothing set.
        /// </summary>
        public static ParsedValues<T> ParseMultiValue<T>(string multiValue, ConvertMethod<T> method)
        {
            string[] values = multiValue.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            ParsedValues<T> result = new ParsedValues<T>();
            switch (values.Length)
            {
                case 1:
                    result.DefaultValue = method(values[0]);
                    break;

                case 2:
                    //vertical horizontal
                    T first = method(values[0]);
                    T second = method(values[1]);
                    result.TopValue = first;
                    result.RightValue = second;
                    result.BottomValue = first;
                    result.LeftValue = second;
                    break;

                case 3:
                    //top horizontal bottom
                    T horizontal = method(values[1]);
                    result.TopValue = method(values[0]);
                    result.RightValue = horizontal;
                    result.BottomValue = method(values[2]);
                    result.LeftValue = horizontal;
                    break;

                case 4:
                    //top right bottom left
                    result.TopValue = method(values[0]);
                    result.RightValue = method(values[1]);
                    result.BottomValue = method(values[2]);
                    result.LeftValue = method(values[3]);
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// "#abc" is expanded to "#aabbcc". Named colors and six-digit hex go to the Color type
        /// converter as they are. Any exception from the converter is swallowed, so the result is
        /// either a color or Color.Empty.
        /// </summary>
        public static Color ConvertColor(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return Color.Empty;
            }

            text = text.Trim();
            if (text.StartsWith("#") && 4 == text.Length)
            {
                text = string.Format("#{0}{0}{1}{1}{2}{2}", text[1], text[2], text[3]);
            }
            else if (text.StartsWith("rgb(") && text.EndsWith(")"))
            {
                // Cuts off "rgb(" and ")", so "rgb(1,2,3)" becomes "1,2,3". With the invariant
                // culture, the converter reads that as comma-separated red, green and blue
                // components.
                text = text.Substring(4, text.Length - 5);
            }

            Color color = Color.Empty;
            TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color));
            if (converter.CanConvertFrom(typeof(string)))
            {
                try
                {
                    color = (Color)converter.ConvertFrom(null, CultureInfo.InvariantCulture, text);
                }
                catch (Exception)
                {
                }
            }

            return color;
        }

        public static void ApplyColor(string value, IStyle style)
        {
            Color color = CssParser.ConvertColor(value);
            if (color != Color.Empty)
            {
                style.Color = color;
            }
        }

        /// <summary>
        /// "%" and "em" values return Unit.Empty so callers can resolve them against a parent size.
        /// Text without a digit, such as "large", also returns Empty.
        /// </summary>
        public static Unit ConvertUnit(string value)
        {
            if (value.EndsWith("%") || value.EndsWith("em"))
            {
                return Unit.Empty;
            }
            Regex regex = new Regex(@"(\d+\.?(?:\d+)?)(\w*)");
            Match match = regex.Match(value);
            if (match.Success)
            {
                string nmbr = match.Groups[1].Value;
                string uom = match.Groups[2].Value;

                if (string.IsNullOrEmpty(uom))
                {
                    // A bare number is treated as pixels: "12" becomes "12px". A value that
                    // already has a unit, such as "12pt", is passed to Unit unchanged.
                    value = nmbr + "px";
                }

                return new Unit(value, CultureInfo.InvariantCulture);
            }

            return Unit.Empty;
        }

        /// <summary>
        /// Returns the number in front of the first '%', so "150%" gives 150, and NaN when there is
        /// none.
        /// </summary>
        public static float ConvertPercent(string value)
        {
            Regex regex = new Regex(@"(\d+\.?(?:\d+)?)(%+)");
            Match match = regex.Match(value);
            if (match.Success)
            {
                string nmbr = match.Groups[1].Value;
                return float.Parse(nmbr, CultureInfo.InvariantCulture);
            }

            return float.NaN;
        }
    }
}
