/*
 * Static date and time functions, each tagged with a Function attribute carrying a category and
 * description, so a reflection-based loader can expose them to expressions.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    internal static class DateTimeFunctions
    {
        [Function(Category = "Date and Time", Description="Returns the current date and time on this computer, expressed as the local time.")]
        public static DateTime Now()
        {
            return DateTime.Now;
        }

        [Function(Category = "Date and Time", Description = "Returns the current date on this computer, expressed as the local time.")]
        public static DateTime Today()
        {
            return DateTime.Today;
        }

        [Function(Category = "Date and Time", Description = "Returns the quarter of the month component of a specified date.")]
        public static int Quarter(DateTime date)
        {
            // Integer division maps months 1–3 to 0, 4–6 to 1, and so on; e.g. May (5) gives 1 +
            // 4/3 = 2, and December gives 1 + 11/3 = 4.
            return 1 + (date.Month - 1) / 3;
        }
    }
}
