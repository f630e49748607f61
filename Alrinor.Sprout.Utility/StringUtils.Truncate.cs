namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;

    public static partial class StringUtils
    {
        /// <summary>
        /// The value cut to at most <paramref name="maxLength"/> characters; when the cut name is already in use, its
        /// end is replaced by the separator and the lowest number from 1 that makes it unique ("LongFieldN" becomes
        /// "LongFiel_1"). A value within the length is returned as it is.
        /// </summary>
        public static string GetUniqueTruncatedString(this string value, int maxLength, IEnumerable<string> knownNames, IEqualityComparer<string> comparer, string suffixSeparator)
        {
            if (value == null || value.Length <= maxLength)
            {
                return value;
            }

            var used = new HashSet<string>(knownNames ?? new string[0], comparer ?? StringComparer.Ordinal);
            string candidate = value.Substring(0, maxLength);
            for (int number = 1; used.Contains(candidate); number++)
            {
                string suffix = suffixSeparator + number;
                candidate = value.Substring(0, System.Math.Max(0, maxLength - suffix.Length)) + suffix;
            }

            return candidate;
        }
    }
}
