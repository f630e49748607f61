/*
 * Builds mask strings for unit-aware input fields: a numeric part whose fractional digit count
 * comes from a precision, optionally followed by a unit abbreviation. The abbreviation first
 * passes through FormatMaskLabelString, which swaps certain characters and letter pairs for escape
 * text. GetUnitLabelMask then wraps the result in apostrophes after the numeric part.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    using System.Globalization;
    using Alrinor.Sprout.Math.Units;

    internal static class UnitLabelFactory
    {
        public static string FormatMaskLabelString(string label)
        {
            // string.Replace matches ordinally and case-sensitively, which is why each casing gets
            // its own call. The replacements are verbatim text, not characters. A null label
            // throws NullReferenceException here.
            label = label.Replace("¯", @"\/T");
            label = label.Replace("lo", @"\d1\uD83D\uDCA6");
            label = label.Replace("Lo", @"\d1\uD83D\uDCA6");
            label = label.Replace("Li", @"\d1\uD83D\uDCA7");
            label = label.Replace("LI", @"\d1\uD83D\uDCA7");
            // Apostrophes are rewritten so that the only ones left in the final mask are the
            // delimiters GetUnitLabelMask adds around the label.
            label = label.Replace("'", @"\u24b6\u24b6");
            label = label.Replace("°", @"\u24b6");

            return label;
        }

        public static string GetMaskDefinition(int precision)
        {
            // InvariantCulture keeps the number's text the same in every culture. For precision 2
            // the result is 9(#;-#).9(2#).
            return string.Format(CultureInfo.InvariantCulture, "9(#;-#).9({1}#)", 13 - precision, precision);
        }

        /// <summary>
        /// Gives the numeric part only, with no unit label.
        /// </summary>
        public static string GetUnitLabelMask(int percision)
        {
            return GetMaskDefinition(percision);
        }

        /// <summary>
        /// Every typed overload builds the same shape, mask then quoted abbreviation, and they
        /// differ only in which Abbreviation.Get overload supplies the text.
        /// </summary>
        public static string GetUnitLabelMask(AngularUnit unit, int percision)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}'{1}'", GetMaskDefinition(percision), FormatMaskLabelString(Abbreviation.Get(unit)));
        }

        public static string GetUnitLabelMask(AreaUnit unit, int percision)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}'{1}'", GetMaskDefinition(percision), FormatMaskLabelString(Abbreviation.Get(unit)));
        }

        public static string GetUnitLabelMask(LinearUnit unit, int percision)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}'{1}'", GetMaskDefinition(percision), FormatMaskLabelString(Abbreviation.Get(unit)));
        }

        public static string GetUnitLabelMask(PressureUnit unit, int percision)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}'{1}'", GetMaskDefinition(percision), FormatMaskLabelString(Abbreviation.Get(unit)));
        }

        public static string GetUnitLabelMask(TemperatureUnit unit, int percision)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}'{1}'", GetMaskDefinition(percision), FormatMaskLabelString(Abbreviation.Get(unit)));
        }

        public static string GetUnitLabelMask(VolumeUnit unit, int percision)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}'{1}'", GetMaskDefinition(percision), FormatMaskLabelString(Abbreviation.Get(unit)));
        }
    }
}
