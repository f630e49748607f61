/*
 * Applies CSS border declarations to a report IStyle, setting color, style and width for all sides
 * or for one side. Parse receives the property name already split into parts, along with the raw
 * value. It dispatches on the number of parts: a bare shorthand, a property for all sides or a
 * shorthand for one side, or a single property of one side. Multi-value properties are split by
 * CssParser.ParseMultiValue into a default slot and four side slots, and shorthands are split on
 * spaces. Both paths end in the typed ApplyToSpecific* overloads. Those overloads skip empty or
 * undefined values, so unrecognized input leaves the style's existing settings untouched.
 */
namespace Telerik.Reporting.HtmlEngine
{
    using System;
    using System.Drawing;
    using Telerik.Reporting.Drawing;

    internal static class CssBorderParser
    {
        /// <summary>
        /// Private mirror of the CSS border-style keywords; Undefined marks a token that is not one
        /// of them, which lets shorthand parsing try every token as a style without failing.
        /// </summary>
        private enum BorderStyle
        {
            Undefined,

            None,
            Dotted,
            Dashed,
            Solid,
            Double,
            Groove,
            Ridge,
            Inset,
            Outset
        }
        
        /// <summary>
        /// names[0] is never inspected, only the number of parts and the later parts; for example
        /// names {"border", "top", "width"} with value "thin" sets the top width to 1pt. Counts
        /// other than 1 to 3 are ignored.
        /// </summary>
        public static void Parse(string[] names, string value, IStyle style)
        {
            switch (names.Length)
            {
                case 1: // border shortcut
                    ApplyBorder(value, style);
                    break;

                case 2: // border border-property 
                    switch (names[1])
                    {
                        case "color":
                            ApplyBorderColor(value, style);
                            break;

                        case "style":
                            ApplyBorderStyle(value, style);
                            break;

                        case "width":
                            ApplyBorderWidth(value, style);
                            break;

                        // Any other second part is taken as a side, so a two-part name ending in
                        // "left" with value "1px solid red" is applied as a shorthand to the left
                        // border; an unknown side ends parsing with no change.
                        default: // border border-shortcut
                            Border border = ConvertBorder(names[1]);
                            if (border == Border.Undefined)
                            {
                                return;
                            }

                            ApplyToSpecificBorder(value, border, style);
                            break;
                    }
                    break;

                case 3: // border specific-border-property
                        
                    Border specificBorder = ConvertBorder(names[1]);
                    if (specificBorder == Border.Undefined)
                    {
                        return;
                    }

                    // A third part other than color, style or width falls through this switch and
                    // nothing is applied.
                    switch (names[2])
                    {
                        case "color":
                            ApplyToSpecificBorderColor(value, specificBorder, style);
                            break;

                        case "style":
                            ApplyToSpecificBorderStyle(value, specificBorder, style);
                            break;

                        case "width":
                            ApplyToSpecificBorderWidth(value, specificBorder, style);
                            break;
                    }
                    break;
            }
        }

        private static void ApplyToSpecificBorderColor(string value, Border border, IStyle style)
        {
            Color color = CssParser.ConvertColor(value);
            ApplyToSpecificBorderColor(color, border, style);
        }
        
        private static void ApplyToSpecificBorderColor(Color color, Border border, IStyle style)
        {
            // Color.Empty counts as "no color", so a token or slot that did not yield a color
            // keeps the current color; shorthand parsing relies on this when it offers every token
            // here.
            if (color == Color.Empty)
            {
                return;
            }

            var colors = style.BorderColor;
            switch (border)
            {
                case Border.Default:
                    colors.Default = color;
                    break;

                case Border.Top:
                    colors.Top = color;
                    break;

                case Border.Right:
                    colors.Right = color;
                    break;

                case Border.Bottom:
                    colors.Bottom = color;
                    break;

                case Border.Left:
                    colors.Left = color;
                    break;
            }
        }
        
        private static void ApplyToSpecificBorderStyle(string value, Border border, IStyle style)
        {
            var borderStyle = ConvertBorderStyle(value);
            ApplyToSpecificBorderStyle(borderStyle, border, style);
        }

        private static void ApplyToSpecificBorderStyle(BorderStyle borderStyle, Border border, IStyle style)
        {
            // Skipping Undefined here also keeps ConvertBorderType from reaching its throwing
            // default branch on this path.
            if (borderStyle == BorderStyle.Undefined)
            {
                return;
            }

            var type = ConvertBorderType(borderStyle);
            switch (border)
            {
                case Border.Default:
                    style.BorderStyle.Default = type;
                    break;

                case Border.Top:
                    style.BorderStyle.Top = type;
                    break;

                case Border.Right:
                    style.BorderStyle.Right = type;
                    break;

                case Border.Bottom:
                    style.BorderStyle.Bottom = type;
                    break;

                case Border.Left:
                    style.BorderStyle.Left = type;
                    break;
            }
        }

        private static void ApplyToSpecificBorderWidth(string value, Border border, IStyle style)
        {
            var width = ConvertBorderWidth(value);
            ApplyToSpecificBorderWidth(width, border, style);
        }
        
        private static void ApplyToSpecificBorderWidth(Unit width, Border border, IStyle style)
        {
            // An empty Unit means no width was obtained, and the existing width is kept.
            if (Unit.Empty == width)
            {
                return;
            }

            var widths = style.BorderWidth;
            switch (border)
            {
                case Border.Default:
                    widths.Default = width;
                    break;

                case Border.Top:
                    widths.Top = width;
                    break;

                case Border.Right:
                    widths.Right = width;
                    break;

                case Border.Bottom:
                    widths.Bottom = width;
                    break;

                case Border.Left:
                    widths.Left = width;
                    break;
            }
        }

        private static void ApplyBorderColor(string multiValue, IStyle style)
        {
            // The default slot is applied first and then the four sides, so side values override
            // the default; slots holding Color.Empty are skipped by the typed overload.
            var values = CssParser.ParseMultiValue(multiValue, CssParser.ConvertColor);
            
            ApplyToSpecificBorderColor(values.DefaultValue, Border.Default, style);
            ApplyToSpecificBorderColor(values.TopValue, Border.Top, style);
            ApplyToSpecificBorderColor(values.RightValue, Border.Right, style);
            ApplyToSpecificBorderColor(values.BottomValue, Border.Bottom, style);
            ApplyToSpecificBorderColor(values.LeftValue, Border.Left, style);
        }

        private static void ApplyBorderStyle(string multiValue, IStyle style)
        {
            // Undefined is the enum's zero value, so a slot left at default(BorderStyle) is
            // skipped as well.
            ParsedValues<BorderStyle> values = CssParser.ParseMultiValue(multiValue, ConvertBorderStyle);
            
            ApplyToSpecificBorderStyle(values.DefaultValue, Border.Default, style);
            ApplyToSpecificBorderStyle(values.TopValue, Border.Top, style);
            ApplyToSpecificBorderStyle(values.RightValue, Border.Right, style);
            ApplyToSpecificBorderStyle(values.BottomValue, Border.Bottom, style);
            ApplyToSpecificBorderStyle(values.LeftValue, Border.Left, style);
        }

        private static void ApplyBorderWidth(string multiValue, IStyle style)
        {
            var values = CssParser.ParseMultiValue(multiValue, ConvertBorderWidth);
            ApplyToSpecificBorderWidth(values.DefaultValue, Border.Default, style);
            ApplyToSpecificBorderWidth(values.TopValue, Border.Top, style);
            ApplyToSpecificBorderWidth(values.RightValue, Border.Right, style);
            ApplyToSpecificBorderWidth(values.BottomValue, Border.Bottom, style);
            ApplyToSpecificBorderWidth(values.LeftValue, Border.Left, style);
        }

        private static Unit ConvertBorderWidth(string value)
        {
            // CSS width keywords map to fixed point sizes: thin 1pt, medium 2.5pt, thick 4pt. The
            // match is case-sensitive, and anything else is handed to CssParser.ConvertUnit.
            switch (value)
            {
                case "thin":
                    return Unit.Point(1);
                case "medium":
                    return Unit.Point(2.5);
                case "thick":
                    return Unit.Point(4);
            }

            return CssParser.ConvertUnit(value);
        }

        private static void ApplyBorder(string shorthandValue, IStyle style)
        {
            // The plain border shorthand targets Border.Default, meaning all sides at once.
            ApplyToSpecificBorder(shorthandValue, Border.Default, style);
        }
        
        private static void ApplyToSpecificBorder(string shorthandValue, Border border, IStyle style)
        {
            // Only the space character separates tokens; empty entries from repeated spaces are
            // dropped.
            var singleValues = shorthandValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var singleValue in singleValues)
            {
                // Every token is tried as a color, a style and a width, and whichever conversion
                // gives a non-empty result is applied, so token order does not matter. A later
                // token of the same kind overwrites an earlier one, and parts not given in the
                // shorthand keep their previous values.
                ApplyToSpecificBorderColor(singleValue, border, style);
                ApplyToSpecificBorderStyle(singleValue, border, style);
                ApplyToSpecificBorderWidth(singleValue, border, style);
            }
        }

        /// <summary>
        /// Undefined reports an unrecognized side name. Default stands for all sides and is never
        /// returned by ConvertBorder; only the all-sides paths pass it in.
        /// </summary>
        private enum Border
        {
            Undefined,

            Default,
            Top,
            Right,
            Bottom,
            Left
        }

        private static Border ConvertBorder(string value)
        {
            // Exact, case-sensitive matches for the four side names; anything else gives
            // Undefined, which callers treat as a reason to ignore the declaration.
            switch (value)
            {                    
                case "top":
                    return Border.Top;
                    
                case "right":
                    return Border.Right;
                    
                case "bottom":
                    return Border.Bottom;

                case "left":
                    return Border.Left;
            }

            return Border.Undefined;
        }

        private static BorderStyle ConvertBorderStyle(string value)
        {
            switch (value)
            {
                case "none":
                // hidden has no separate value here and is treated the same as none.
                case "hidden":
                    return BorderStyle.None;
                case "dotted":
                    return BorderStyle.Dotted;
                case "dashed":
                    return BorderStyle.Dashed;
                case "solid":
                    return BorderStyle.Solid;
                case "double":
                    return BorderStyle.Double;
                case "groove":
                    return BorderStyle.Groove;
                case "ridge":
                    return BorderStyle.Ridge;
                case "inset":
                    return BorderStyle.Inset;
                case "outset":
                    return BorderStyle.Outset;
                default :
                    return BorderStyle.Undefined;
            }
        }

        /// <summary>
        /// Maps the parser's own enum one-to-one onto the report BorderType; Undefined has no
        /// counterpart and would hit the exception.
        /// </summary>
        private static BorderType ConvertBorderType(BorderStyle value)
        {
            switch (value)
            {
                case BorderStyle.None:
                    return BorderType.None;
                case BorderStyle.Dotted:
                    return BorderType.Dotted;
                case BorderStyle.Dashed:
                    return BorderType.Dashed;
                case BorderStyle.Solid:
                    return BorderType.Solid;
                case BorderStyle.Double:
                    return BorderType.Double;
                case BorderStyle.Groove:
                    return BorderType.Groove;
                case BorderStyle.Ridge:
                    return BorderType.Ridge;
                case BorderStyle.Inset:
                    return BorderType.Inset;
                case BorderStyle.Outset:
                    return BorderType.Outset;
                default:
                    throw new Exception("Unknown BorderStyle");
            }
        }
    }
}
