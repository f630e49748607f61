/*
 * Applies CSS color, text-align, text-indent and text-decoration declarations to an IStyle. Parse
 * dispatches on the first name part and, for text, on the second. Each Apply method writes the
 * style only for values it recognises, so unknown or unconvertible values leave the style as it
 * was.
 */
using System;
using Telerik.Reporting.Drawing;
using System.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    static class CssTextParser
    {
        public static void Parse(string[] names, string value, IStyle style)
        {
            switch (names[0])
            {
                case "color":
                    ApplyColor(value, style);
                    break;
                case "text":
                    // Only the text branch reads names[1]; color needs just one name part.
                    switch (names[1])
                    {
                        case "align":
                            ApplyTextAlign(value, style);
                            break;
                        case "indent":
                            ApplyTextIndent(value, style);
                            break;
                        case "decoration":
                            ApplyTextDecoration(value, style);
                            break;
                    }
                    break;
            }
        }

        private static void ApplyTextAlign(string value, IStyle style)
        {
            switch (value)
            {
                case "left":
                    style.TextAlign = HorizontalAlign.Left;
                    break;
                case "right":
                    style.TextAlign = HorizontalAlign.Right;
                    break;
                case "center":
                    style.TextAlign = HorizontalAlign.Center;
                    break;
                // justify has no HorizontalAlign counterpart here and, like any unmatched value,
                // leaves TextAlign unchanged.
                case "justify":
                    break;
            }
        }

        private static void ApplyTextDecoration(string value, IStyle style)
        {
            switch (value)
            {
                // Underline and strikeout are treated as exclusive: each recognised value sets
                // both flags. For example, underline after line-through clears the strikeout.
                case "none":
                    style.Font.Strikeout = false;
                    style.Font.Underline = false;
                    break;
                case "underline":
                    style.Font.Strikeout = false;
                    style.Font.Underline = true;
                    break;
                // overline and blink are accepted but change nothing on the font.
                case "overline":
                    break;
                case "line-through":
                    style.Font.Strikeout = true;
                    style.Font.Underline = false;
                    break;
                case "blink":
                    break;
            }
        }

        private static void ApplyTextIndent(string value, IStyle style)
        {
            Unit indent = CssParser.ConvertUnit(value);

            // Unit.Empty means the value could not be converted, so the existing indent is kept.
            if (Unit.Empty == indent)
                return;  

            style.TextIndent = indent;
        }
        
        private static void ApplyColor(String value, IStyle style)
        {
            Color color = CssParser.ConvertColor(value);

            // Color.Empty signals a failed conversion; only a real color overwrites the style.
            if (color != Color.Empty)
                style.Color = color;
        }
    }
}
