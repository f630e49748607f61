namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Builds names that do not clash with names already in use.
    /// </summary>
    public static class NumberedNameBuilder
    {
        /// <summary>
        /// Returns the name unchanged when it is not in use, else the name followed by the lowest number
        /// in parentheses that gives a name not in use, e.g. "Name (2)".
        /// </summary>
        public static string AppendNumberIfNameExits(string name, IEnumerable<string> existingNames)
        {
            var names = new HashSet<string>(existingNames ?? Enumerable.Empty<string>(), StringComparer.Ordinal);
            if (!names.Contains(name))
                return name;
            for (int number = 2; ; number++)
            {
                string candidate = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", name, number);
                if (!names.Contains(candidate))
                    return candidate;
            }
        }
    }
}
