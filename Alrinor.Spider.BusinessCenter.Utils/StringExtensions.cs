/*
 * Ordinal, case-insensitive substring test that returns false instead of throwing when either
 * string is null.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.Utils
{
    public static class StringExtensions
    {
        public static bool ContainsIgnoreCase(this string source, string value)
        {
            return source != null && value != null && source.Contains(value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
