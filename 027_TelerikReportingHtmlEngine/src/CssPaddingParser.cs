/*
 * Applies CSS padding declarations to a style's IPadding. Parse chooses by the number of name
 * parts. One part sends the value through CssParser.ParseMultiValue and writes the default plus
 * the per-side results. Two parts map the second part to one side and write a single converted
 * unit, and any other count does nothing. Every write ends in the Unit overload of
 * ApplyToSpecificPadding, which skips Unit.Empty, so a value that did not convert leaves the
 * existing padding untouched.
 */
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    static class CssPaddingParser
    {
        enum PaddingDirection
        {
            Undefined,
            Default,
            Top,
            Right,
            Bottom,
            Left
        }

        public static void Parse(string[] names, string value, IStyle style)
        {
            switch (names.Length)
            {
                case 1:
                    ApplyPadding(value, style);
                    break;

                case 2:
                    // ConvertPadding matches the second name part case-sensitively; anything other
                    // than top, right, bottom or left yields Undefined and the declaration is
                    // dropped.
                    PaddingDirection padding = ConvertPadding(names[1]);
                    if (padding == PaddingDirection.Undefined)
                        return;

                    ApplyToSpecificPadding(value, padding, style);
                    break;
            }
        }

        private static void ApplyToSpecificPadding(string value, PaddingDirection border, IStyle style)
        {
            Unit width = CssParser.ConvertUnit(value);

            ApplyToSpecificPadding(width, border, style);
        }

        private static void ApplyToSpecificPadding(Unit width, PaddingDirection paddingDirection, IStyle style)
        {
            // Unit.Empty marks a value that was not converted or not supplied; returning keeps
            // whatever padding was already set for that side.
            if (Unit.Empty == width)
                return;

            IPadding padding = style.Padding;

            switch (paddingDirection)
            {
                // Default is only passed from ApplyPadding and sets all four sides at once.
                case PaddingDirection.Default:
                    padding.Top = width;
                    padding.Right = width;
                    padding.Bottom = width;
                    padding.Left = width;
                    break;
                case PaddingDirection.Top:
                    padding.Top = width;
                    break;
                case PaddingDirection.Right:
                    padding.Right = width;
                    break;
                case PaddingDirection.Bottom:
                    padding.Bottom = width;
                    break;
                case PaddingDirection.Left:
                    padding.Left = width;
                    break;
            }
        }

        private static void ApplyPadding(string multiValue, IStyle style)
        {
            ParsedValues<Unit> parsedValue = CssParser.ParseMultiValue<Unit>(multiValue, CssParser.ConvertUnit);

            // Default is written first so that any per-side values ParseMultiValue also returned
            // overwrite it afterwards; reversing the order would let the default replace them.
            ApplyToSpecificPadding(parsedValue.DefaultValue, PaddingDirection.Default, style);
            ApplyToSpecificPadding(parsedValue.TopValue, PaddingDirection.Top, style);
            ApplyToSpecificPadding(parsedValue.RightValue, PaddingDirection.Right, style);
            ApplyToSpecificPadding(parsedValue.BottomValue, PaddingDirection.Bottom, style);
            ApplyToSpecificPadding(parsedValue.LeftValue, PaddingDirection.Left, style);
        }

        private static PaddingDirection ConvertPadding(string value)
        {
            switch (value)
            {
                case "top":
                    return PaddingDirection.Top;
                case "right":
                    return PaddingDirection.Right;
                case "bottom":
                    return PaddingDirection.Bottom;
                case "left":
                    return PaddingDirection.Left;
            }
            return PaddingDirection.Undefined;
        }
    }
}
