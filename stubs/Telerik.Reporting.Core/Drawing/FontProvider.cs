// Stand-in for the reporting engine's accessor of the font settings (Telerik.Reporting.Drawing.FontProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the font settings of a report object; values live in the object's property store.
    /// </summary>
    public static class FontProvider
    {
        private static readonly ReportProperty BoldProperty = ReportProperty.Register("Font.Bold", typeof(bool), false, ReportPropertyFlags.Inherited);
        private static readonly ReportProperty ItalicProperty = ReportProperty.Register("Font.Italic", typeof(bool), false, ReportPropertyFlags.Inherited);
        private static readonly ReportProperty NameProperty = ReportProperty.Register("Font.Name", typeof(string), "Arial", ReportPropertyFlags.Inherited);
        private static readonly ReportProperty SizeProperty = ReportProperty.Register("Font.Size", typeof(Unit), Unit.Point(10), ReportPropertyFlags.Inherited);
        private static readonly ReportProperty StrikeoutProperty = ReportProperty.Register("Font.Strikeout", typeof(bool), false, ReportPropertyFlags.Inherited);
        private static readonly ReportProperty UnderlineProperty = ReportProperty.Register("Font.Underline", typeof(bool), false, ReportPropertyFlags.Inherited);

        public static bool GetBold(ReportObject owner)
        {
            return (bool)owner[BoldProperty];
        }

        public static void SetBold(ReportObject owner, bool value)
        {
            owner[BoldProperty] = value;
        }

        public static bool GetItalic(ReportObject owner)
        {
            return (bool)owner[ItalicProperty];
        }

        public static void SetItalic(ReportObject owner, bool value)
        {
            owner[ItalicProperty] = value;
        }

        public static string GetName(ReportObject owner)
        {
            return (string)owner[NameProperty];
        }

        public static void SetName(ReportObject owner, string value)
        {
            owner[NameProperty] = value;
        }

        public static Unit GetSize(ReportObject owner)
        {
            return (Unit)owner[SizeProperty];
        }

        public static void SetSize(ReportObject owner, Unit value)
        {
            owner[SizeProperty] = value;
        }

        public static bool GetStrikeout(ReportObject owner)
        {
            return (bool)owner[StrikeoutProperty];
        }

        public static void SetStrikeout(ReportObject owner, bool value)
        {
            owner[StrikeoutProperty] = value;
        }

        public static bool GetUnderline(ReportObject owner)
        {
            return (bool)owner[UnderlineProperty];
        }

        public static void SetUnderline(ReportObject owner, bool value)
        {
            owner[UnderlineProperty] = value;
        }

        /// <summary>
        /// The values as "name: value" pairs, for debug output.
        /// </summary>
        public static string ToString(ReportObject owner)
        {
            return string.Join("; ", new string[] { "Bold: " + GetBold(owner), "Italic: " + GetItalic(owner), "Name: " + GetName(owner), "Size: " + GetSize(owner), "Strikeout: " + GetStrikeout(owner), "Underline: " + GetUnderline(owner) });
        }

        public static FontStyle GetStyle(ReportObject owner)
        {
            return (GetBold(owner) ? FontStyle.Bold : 0) | (GetItalic(owner) ? FontStyle.Italic : 0)
                | (GetUnderline(owner) ? FontStyle.Underline : 0) | (GetStrikeout(owner) ? FontStyle.Strikeout : 0);
        }

        public static void SetStyle(ReportObject owner, FontStyle value)
        {
            SetBold(owner, (value & FontStyle.Bold) != 0);
            SetItalic(owner, (value & FontStyle.Italic) != 0);
            SetUnderline(owner, (value & FontStyle.Underline) != 0);
            SetStrikeout(owner, (value & FontStyle.Strikeout) != 0);
        }

        public static Font ToGdiFont(ReportObject owner)
        {
            return new Font(GetName(owner), (float)GetSize(owner).To(UnitType.Point).Value, GetStyle(owner), GraphicsUnit.Point);
        }
    }
}
