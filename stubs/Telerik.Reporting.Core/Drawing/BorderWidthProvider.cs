// Stand-in for the reporting engine's accessor of the border widths (Telerik.Reporting.Drawing.BorderWidthProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the border widths of a report object; values live in the object's property store.
    /// </summary>
    public static class BorderWidthProvider
    {
        private static readonly ReportProperty DefaultProperty = ReportProperty.Register("BorderWidth.Default", typeof(Unit), Unit.Point(1));
        private static readonly ReportProperty LeftProperty = ReportProperty.Register("BorderWidth.Left", typeof(Unit), Unit.Point(1));
        private static readonly ReportProperty RightProperty = ReportProperty.Register("BorderWidth.Right", typeof(Unit), Unit.Point(1));
        private static readonly ReportProperty TopProperty = ReportProperty.Register("BorderWidth.Top", typeof(Unit), Unit.Point(1));
        private static readonly ReportProperty BottomProperty = ReportProperty.Register("BorderWidth.Bottom", typeof(Unit), Unit.Point(1));

        public static Unit GetDefault(ReportObject owner)
        {
            return (Unit)owner[DefaultProperty];
        }

        public static void SetDefault(ReportObject owner, Unit value)
        {
            owner[DefaultProperty] = value;
        }

        public static Unit GetLeft(ReportObject owner)
        {
            return (Unit)owner[LeftProperty];
        }

        public static void SetLeft(ReportObject owner, Unit value)
        {
            owner[LeftProperty] = value;
        }

        public static Unit GetRight(ReportObject owner)
        {
            return (Unit)owner[RightProperty];
        }

        public static void SetRight(ReportObject owner, Unit value)
        {
            owner[RightProperty] = value;
        }

        public static Unit GetTop(ReportObject owner)
        {
            return (Unit)owner[TopProperty];
        }

        public static void SetTop(ReportObject owner, Unit value)
        {
            owner[TopProperty] = value;
        }

        public static Unit GetBottom(ReportObject owner)
        {
            return (Unit)owner[BottomProperty];
        }

        public static void SetBottom(ReportObject owner, Unit value)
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
