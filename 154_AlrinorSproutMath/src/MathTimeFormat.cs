using System;
using System.Globalization;

namespace Alrinor.Sprout.Math
{
    /// <summary>
    /// The process-wide date and time patterns, taken from the current culture's date order and
    /// date separator.
    /// </summary>
    public static class MathTimeFormat
    {
        static MathTimeFormat()
        {
            var dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
            DateSeparator = dateTimeFormat.DateSeparator.Length > 0 ? dateTimeFormat.DateSeparator[0] : '-';
            DateOrder = GetDateOrder(dateTimeFormat.ShortDatePattern);
            string s = DateSeparator.ToString();
            switch (DateOrder)
            {
                case DateOrder.DayMonthYear:
                    DateFormat = "dd" + s + "MM" + s + "yyyy";
                    break;
                case DateOrder.YearDayMonth:
                    DateFormat = "yyyy" + s + "dd" + s + "MM";
                    break;
                case DateOrder.MonthDayYear:
                    DateFormat = "MM" + s + "dd" + s + "yyyy";
                    break;
                default:
                    DateFormat = "yyyy" + s + "MM" + s + "dd";
                    break;
            }
        }

        public static DateOrder DateOrder { get; }

        public static char DateSeparator { get; }

        /// <summary>Date in <see cref="DateOrder"/> with <see cref="DateSeparator"/>.</summary>
        public static string DateFormat { get; }

        public static string ShortTimeFormat => "HH:mm";

        public static string FullTime => "HH:mm:ss";

        /// <summary>The date, a space, then the full time.</summary>
        public static string DateTimeFormat => DateFormat + " " + FullTime;

        /// <summary>The full time above the date.</summary>
        public static string TimeDate2LinesFormat => FullTime + "\n" + DateFormat;

        /// <summary>Wraps a date/time pattern into a composite format item, e.g. "{0:HH:mm}".</summary>
        public static string ToFormatStringPattern(string format)
        {
            return ToFormatStringPattern(format, 0);
        }

        public static string ToFormatStringPattern(string format, int index)
        {
            return "{" + index.ToString(CultureInfo.InvariantCulture) + ":" + format + "}";
        }

        private static DateOrder GetDateOrder(string pattern)
        {
            int d = pattern.IndexOf('d');
            int m = pattern.IndexOf('M');
            int y = pattern.IndexOf('y');
            if (d < 0 || m < 0 || y < 0)
            {
                return DateOrder.YearMonthDay;
            }

            if (y < d && y < m)
            {
                return d < m ? DateOrder.YearDayMonth : DateOrder.YearMonthDay;
            }

            return d < m ? DateOrder.DayMonthYear : DateOrder.MonthDayYear;
        }
    }
}
