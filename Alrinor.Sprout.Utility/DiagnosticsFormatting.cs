namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Text of values for log and exception messages.
    /// </summary>
    public static partial class Diagnostics
    {
        /// <summary>
        /// "null" for null, a sequence as "[a, b]" (items formatted the same way), any other value
        /// in the invariant culture.
        /// </summary>
        public static string ToString(object value)
        {
            if (value == null)
            {
                return "null";
            }

            var text = value as string;
            if (text != null)
            {
                return text;
            }

            var sequence = value as IEnumerable;
            if (sequence != null)
            {
                return "[" + string.Join(", ", sequence.Cast<object>().Select(ToString)) + "]";
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
