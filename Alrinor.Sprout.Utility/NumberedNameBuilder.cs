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

        /// <summary>
        /// Returns the name that follows <paramref name="lastName"/> (its trailing number plus one, keeping
        /// leading zeros) that is not in use. Without a last name the default name is used when it is free
        /// and does not end in a blank, else it is numbered from 1 (or from its own trailing number).
        /// </summary>
        public static string GetNextName(string lastName, IEnumerable<string> existingNames, string defaultName)
        {
            var names = existingNames as ICollection<string> ?? new HashSet<string>(existingNames ?? Enumerable.Empty<string>(), StringComparer.Ordinal);
            bool hasLast = !string.IsNullOrEmpty(lastName);
            string seed = hasLast ? lastName : defaultName ?? string.Empty;
            int digitsStart = seed.Length;
            while (digitsStart > 0 && char.IsDigit(seed[digitsStart - 1]))
                digitsStart--;
            string prefix = seed.Substring(0, digitsStart);
            string digits = seed.Substring(digitsStart);
            if (!hasLast && digits.Length == 0 && seed.Length > 0 && !char.IsWhiteSpace(seed[seed.Length - 1]) && !names.Contains(seed))
                return seed;
            long number = digits.Length > 0 && long.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out var parsed) ? (hasLast ? parsed + 1 : parsed) : 1;
            for (; ; number++)
            {
                string candidate = prefix + number.ToString(CultureInfo.InvariantCulture).PadLeft(digits.Length, '0');
                if (!names.Contains(candidate))
                    return candidate;
            }
        }

        /// <summary>
        /// Returns the name itself when it is not in use, else the next name after it that is not in use (see
        /// <see cref="GetNextName"/>).
        /// </summary>
        public static string GetThisOrNextName(string name, ICollection<string> existingNames)
        {
            if (existingNames == null || !existingNames.Contains(name))
                return name;
            return GetNextName(name, existingNames, name);
        }
    

        /// <summary>
        /// The template as prefix, followed by the lowest number from 1 ("Name1") that gives a name
        /// not in use.
        /// </summary>
        public static string GetSequentialNameWithPrefix(string template, IEnumerable<string> existingNames)
        {
            return GetSequentialName(template, existingNames, "{0}{1}");
        }

        /// <summary>
        /// The template as suffix, after the lowest number from 1 ("1Name") that gives a name not
        /// in use.
        /// </summary>
        public static string GetSequentialNameWithSuffix(string template, IEnumerable<string> existingNames)
        {
            return GetSequentialName(template, existingNames, "{1}{0}");
        }

        /// <summary>
        /// The template, the separator and the lowest number from 1 ("Name_1") that gives a name not in use.
        /// </summary>
        public static string GetSequentialNameWithPrefix(string template, IEnumerable<string> existingNames, string separator)
        {
            return GetSequentialName(template, existingNames, "{0}" + separator + "{1}");
        }

        private static string GetSequentialName(string template, IEnumerable<string> existingNames, string format)
        {
            var names = new HashSet<string>(existingNames ?? Enumerable.Empty<string>(), StringComparer.Ordinal);
            for (int number = 1; ; number++)
            {
                string candidate = string.Format(CultureInfo.InvariantCulture, format, template, number);
                if (!names.Contains(candidate))
                    return candidate;
            }
        }

        /// <summary>
        /// Like <see cref="AppendNumberIfNameExits"/>, but the result has at most <paramref name="maxLength"/>
        /// characters: the name is cut so that the appended number still fits.
        /// </summary>
        public static string AppendNumberIfNameExitsAndCheckLength(string name, IEnumerable<string> existingNames, int maxLength)
        {
            var names = new HashSet<string>(existingNames ?? Enumerable.Empty<string>(), StringComparer.Ordinal);
            string first = name.Length > maxLength ? name.Substring(0, maxLength) : name;
            if (!names.Contains(first))
                return first;
            for (int number = 2; ; number++)
            {
                string suffix = string.Format(CultureInfo.InvariantCulture, " ({0})", number);
                string candidate = (name.Length + suffix.Length > maxLength ? name.Substring(0, Math.Max(0, maxLength - suffix.Length)) : name) + suffix;
                if (!names.Contains(candidate))
                    return candidate;
            }
        }
    }
}
