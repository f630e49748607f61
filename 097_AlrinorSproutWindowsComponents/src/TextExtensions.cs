using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Name checks of the grids' validation rules.
    /// </summary>
    public static class TextExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Whether one of the names equals the value when both are trimmed ("Group" and " Group "
        /// are the same name).
        /// </summary>
        public static bool ContainsTrimmed(this IEnumerable<string> names, string value, StringComparison comparison)
        {
            var trimmed = value?.Trim();
            return names.Any(n => string.Equals(n?.Trim(), trimmed, comparison));
        }
    }
}
