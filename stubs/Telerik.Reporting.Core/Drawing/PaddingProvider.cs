// Stand-in for the reporting engine's accessor of the paddings (Telerik.Reporting.Drawing.PaddingProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the paddings of a report object; values live in the object's property store.
    /// </summary>
    public static class PaddingProvider
    {
        private static readonly ReportProperty LeftProperty = ReportProperty.Register("Padding.Left", typeof(Unit), Unit.Zero);
        private static readonly ReportProperty RightProperty = ReportProperty.Register("Padding.Right", typeof(Unit), Unit.Zero);
        private static readonly ReportProperty TopProperty = ReportProperty.Register("Padding.Top", typeof(Unit), Unit.Zero);
        private static readonly ReportProperty BottomProperty = ReportProperty.Register("Padding.Bottom", typeof(Unit), Unit.Zero);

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
            return string.Join("; ", new string[] { "Left: " + GetLeft(owner), "Right: " + GetRight(owner), "Top: " + GetTop(owner), "Bottom: " + GetBottom(owner) });
        }
    }
}
