// Stand-in for the reporting engine's value format helper (Telerik.Reporting.Processing.FormatHandler); plain form: the format string is used as it is; plain form, only the members the paging and
// rendering parts in this repository use.
using System.Globalization;

namespace Telerik.Reporting.Processing
{
    public static class FormatHandler
    {
        public static string GetFormat(string format, object value, CultureInfo culture)
        {
            return format;
        }
    }
}
