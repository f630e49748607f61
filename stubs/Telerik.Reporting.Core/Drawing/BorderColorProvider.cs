// Stand-in for the reporting engine's accessor of the border colors (Telerik.Reporting.Drawing.BorderColorProvider); only the members the engine parts in
// this repository use.
using System;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Reads and writes the border colors of a report object; values live in the object's property store.
    /// </summary>
    public static class BorderColorProvider
    {
        private static readonly ReportProperty DefaultProperty = ReportProperty.Register("BorderColor.Default", typeof(Color), Color.Black);
        private static readonly ReportProperty LeftProperty = ReportProperty.Register("BorderColor.Left", typeof(Color), Color.Black);
        private static readonly ReportProperty RightProperty = ReportProperty.Register("BorderColor.Right", typeof(Color), Color.Black);
        private static readonly ReportProperty TopProperty = ReportProperty.Register("BorderColor.Top", typeof(Color), Color.Black);
        private static readonly ReportProperty BottomProperty = ReportProperty.Register("BorderColor.Bottom", typeof(Color), Color.Black);

        public static Color GetDefault(ReportObject owner)
        {
            return (Color)owner[DefaultProperty];
        }

        public static void SetDefault(ReportObject owner, Color value)
        {
            owner[DefaultProperty] = value;
        }

        public static Color GetLeft(ReportObject owner)
        {
            return (Color)owner[LeftProperty];
        }

        public static void SetLeft(ReportObject owner, Color value)
        {
            owner[LeftProperty] = value;
        }

        public static Color GetRight(ReportObject owner)
        {
            return (Color)owner[RightProperty];
        }

        public static void SetRight(ReportObject owner, Color value)
        {
            owner[RightProperty] = value;
        }

        public static Color GetTop(ReportObject owner)
        {
            return (Color)owner[TopProperty];
        }

        public static void SetTop(ReportObject owner, Color value)
        {
            owner[TopProperty] = value;
        }

        public static Color GetBottom(ReportObject owner)
        {
            return (Color)owner[BottomProperty];
        }

        public static void SetBottom(ReportObject owner, Color value)
        {
            owner[BottomProperty] = value;
        }
    }
}
