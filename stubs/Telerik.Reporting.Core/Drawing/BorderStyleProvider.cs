// Stand-in for the reporting engine's accessor of the border line kinds (Telerik.Reporting.Drawing.BorderStyleProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the border line kinds of a report object; values live in the object's property store.
    /// </summary>
    public static class BorderStyleProvider
    {
        private static readonly ReportProperty DefaultProperty = ReportProperty.Register("BorderStyle.Default", typeof(BorderType), BorderType.None);
        private static readonly ReportProperty LeftProperty = ReportProperty.Register("BorderStyle.Left", typeof(BorderType), BorderType.None);
        private static readonly ReportProperty RightProperty = ReportProperty.Register("BorderStyle.Right", typeof(BorderType), BorderType.None);
        private static readonly ReportProperty TopProperty = ReportProperty.Register("BorderStyle.Top", typeof(BorderType), BorderType.None);
        private static readonly ReportProperty BottomProperty = ReportProperty.Register("BorderStyle.Bottom", typeof(BorderType), BorderType.None);

        public static BorderType GetDefault(ReportObject owner)
        {
            return (BorderType)owner[DefaultProperty];
        }

        public static void SetDefault(ReportObject owner, BorderType value)
        {
            owner[DefaultProperty] = value;
        }

        public static BorderType GetLeft(ReportObject owner)
        {
            return (BorderType)owner[LeftProperty];
        }

        public static void SetLeft(ReportObject owner, BorderType value)
        {
            owner[LeftProperty] = value;
        }

        public static BorderType GetRight(ReportObject owner)
        {
            return (BorderType)owner[RightProperty];
        }

        public static void SetRight(ReportObject owner, BorderType value)
        {
            owner[RightProperty] = value;
        }

        public static BorderType GetTop(ReportObject owner)
        {
            return (BorderType)owner[TopProperty];
        }

        public static void SetTop(ReportObject owner, BorderType value)
        {
            owner[TopProperty] = value;
        }

        public static BorderType GetBottom(ReportObject owner)
        {
            return (BorderType)owner[BottomProperty];
        }

        public static void SetBottom(ReportObject owner, BorderType value)
        {
            owner[BottomProperty] = value;
        }

        /// <summary>
        /// The values as "name: value" pairs, for debug output.
        /// </summary>
        public static string ToString(ReportObject owner)
        {
            return string.Join("; ", new string[] { "Default: " + GetDefault(owner), "Left: " + GetLeft(owner), "Right: " + GetRight(owner), "Top: " + GetTop(owner), "Bottom: " + GetBottom(owner) });
        }
    }
}
