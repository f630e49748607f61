/*
 * Maps CSS background declarations onto a report IStyle. Parse gets the property name already
 * split on hyphens. A one-part name is the shorthand: its space-separated tokens are each offered
 * to every per-property handler, so a token takes effect wherever it is recognised. A two-part
 * name is routed by its second part. Colors that convert set BackgroundColor, and repeat keywords
 * set the repeat mode of the background image.
 */
using System;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    internal static class CssBackgroundParser
    {
        /// <summary>
        /// names comes from CssParser, e.g. "background-color" becomes ["background","color"];
        /// names with three or more parts fall to default and change nothing.
        /// </summary>
        public static void Parse(string[] names, string value, IStyle style)
        {
            switch 
                (names.Length)
            {
                case 1: //background-*
                    ApplyBackground(value, style);
                    break;

                case 2: //background-color || background-image || background-repeat || background-attachment || background-position
                    // An unlisted second part such as "size" matches no case and leaves the style
                    // as it was.
                    switch (names[1])
                    {
                        case "attachment":
                            ApplyBackgroundAttachment(value, style);
                            break;

                        case "color":
                            ApplyBackgroundColor(value, style);
                            break;

                        case "image":
                            ApplyBackgroundImage(value, style);
                            break;

                        case "position":
                            ApllyBackgroundPosition(value, style);
                            break;

                        case "repeat":
                            ApplyBackgroundRepeat(value, style);
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// ConvertColor returns Color.Empty for text it cannot read, so an unreadable value keeps
        /// the current background color instead of clearing it.
        /// </summary>
        public static void ApplyBackgroundColor(string value, IStyle style)
        {
            System.Drawing.Color borderColor = CssParser.ConvertColor(value);
            if (borderColor != System.Drawing.Color.Empty)
            {
                style.BackgroundColor = borderColor;
            }
        }

        private static void ApplyBackground(string shorthandValue, IStyle style)
        {
            // For "red no-repeat", "red" is accepted only by the color handler and "no-repeat"
            // only by the repeat handler, so token order in the shorthand does not matter.
            string[] values = shorthandValue.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in values)
            {
                ApplyBackgroundAttachment(item, style);
                ApplyBackgroundColor(item, style);
                ApplyBackgroundImage(item, style);
                ApllyBackgroundPosition(item, style);
                ApplyBackgroundRepeat(item, style);
            }
        }

        private static void ApplyBackgroundImage(string value, IStyle style)
        {
        }

        private static void ApplyBackgroundRepeat(string value, IStyle style)
        {
            // Matching is exact and case-sensitive; CssParser lowercases the attribute first, so
            // "No-Repeat" still arrives as "no-repeat". Other values leave Repeat unchanged.
            switch (value)
            {
                case "no-repeat":
                    style.BackgroundImage.Repeat = BackgroundRepeat.NoRepeat;
                    break;

                case "repeat":
                    style.BackgroundImage.Repeat = BackgroundRepeat.Repeat;
                    break;

                case "repeat-x":
                    style.BackgroundImage.Repeat = BackgroundRepeat.RepeatX;
                    break;

                case "repeat-y":
                    style.BackgroundImage.Repeat = BackgroundRepeat.RepeatY;
                    break;

                default:
                    break;
            }
        }

        private static void ApplyBackgroundAttachment(string value, IStyle style)
        {
        }

        private static void ApllyBackgroundPosition(string value, IStyle style)
        {
        }
    }
}
