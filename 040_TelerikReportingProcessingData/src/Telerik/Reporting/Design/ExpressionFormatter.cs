/*
 * String helpers for report expressions. They add the leading equals sign, check identifier
 * characters by Unicode category, build Fields. and Parameters. references without doubling a
 * prefix or suffix already in the text, and bracket-escape names that are not plain identifiers.
 * The methods are independent and keep no state.
 */
using System;
using System.Linq;

namespace Telerik.Reporting.Design
{
    internal static class ExpressionFormatter
    {
        const string fieldsPrefix = "Fields.";
        const string parametersPrefix = "Parameters.";

        public static string EnsureExpression(string expression)
        {
            // Null or empty throws; whitespace-only text passes this check and comes back trimmed
            // to an empty string, with no equals sign.
            if (string.IsNullOrEmpty(expression))
            {
                throw new ArgumentException("Empty expression.");
            }

            expression = expression.Trim();
            // For example, " Sum(x) " becomes "=Sum(x)", while "=Fields.A" is returned as is.
            if (expression.Length > 0 && !expression.StartsWith("="))
            {
                return "=" + expression;
            }

            return expression;
        }

        /// <summary>
        /// The first character must be a letter or letter-number. Later characters may also be
        /// digits, combining marks, format characters or connector punctuation such as underscore.
        /// So "a1_b" is valid, while "1a" and "_a" are not.
        /// </summary>
        public static bool IsValidIdentifier(string name)
        {
            if (name == null || name.Length == 0)
            {
                return false;
            }

            if (!IsValidIdentifierChar(name[0], true))
            {
                return false;
            }

            for (int i = 1; i < name.Length; i++)
            {
                if (!IsValidIdentifierChar(name[i], false))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsValidIdentifierChar(char c, bool fFirstChar)
        {
            switch (char.GetUnicodeCategory(c))
            {
                case System.Globalization.UnicodeCategory.UppercaseLetter:
                case System.Globalization.UnicodeCategory.LowercaseLetter:
                case System.Globalization.UnicodeCategory.TitlecaseLetter:
                case System.Globalization.UnicodeCategory.ModifierLetter:
                case System.Globalization.UnicodeCategory.OtherLetter:
                case System.Globalization.UnicodeCategory.LetterNumber:
                    return true;
                case System.Globalization.UnicodeCategory.NonSpacingMark:
                case System.Globalization.UnicodeCategory.SpacingCombiningMark:
                case System.Globalization.UnicodeCategory.DecimalDigitNumber:
                case System.Globalization.UnicodeCategory.Format:
                case System.Globalization.UnicodeCategory.ConnectorPunctuation:
                    return !fFirstChar;
                default:
                    return false;
            }
        }

        public static string FormatField(string column)
        {
            return FormatIdentifier(fieldsPrefix, column, string.Empty);
        }

        static string FormatParameter(string parameter, string suffix)
        {
            return FormatIdentifier(parametersPrefix, parameter, suffix);
        }

        public static string FormatParameterValue(string parameter)
        {
            return FormatParameter(parameter, ".Value");
        }

        public static string FormatParameterLabel(string parameter)
        {
            return FormatParameter(parameter, ".Label");
        }

        /// <summary>
        /// Trims the text, strips a prefix and suffix it already has (ignoring case under the
        /// current culture), and re-adds them in their canonical spelling. So "fields.Name" gives
        /// "Fields.Name", and "Parameters.P.value" with suffix .Value gives "Parameters.P.Value".
        /// Text must not be null.
        /// </summary>
        internal static string FormatIdentifier(string prefix, string text, string suffix)
        {
            text = text.Trim();
            if (!string.IsNullOrEmpty(prefix) && text.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
            {
                text = text.Substring(prefix.Length);
            }

            if (!string.IsNullOrEmpty(suffix) && text.EndsWith(suffix, StringComparison.CurrentCultureIgnoreCase))
            {
                text = text.Substring(0, text.Length - suffix.Length);
            }

            text = text.Trim();

            return prefix + text + suffix;
        }

        /// <summary>
        /// Brackets are backslash-escaped. The name is wrapped in brackets when it contained a
        /// bracket, starts with something other than a letter or underscore, or contains any
        /// character besides letters, digits and underscore. "Unit Price" gives "[Unit Price]",
        /// "a[1]" gives "[a\[1\]]", and "Total_2" is unchanged. A name that is empty after trimming
        /// makes name[0] throw.
        /// </summary>
        internal static string EscapeIdentifier(string name)
        {
            bool needsEscape = false;
            name = name.Trim();

            if (name.Contains("["))
            {
                name = name.Replace("[", "\\[");
                needsEscape = true;
            }

            if (name.Contains("]"))
            {
                name = name.Replace("]", "\\]");
                needsEscape = true;
            }

            if (!needsEscape && !char.IsLetter(name[0]) && name[0] != '_')
            {
                needsEscape = true;
            }

            if (!needsEscape)
            {
                foreach (var c in name)
                {
                    if (!char.IsLetterOrDigit(c) && c != '_')
                    {
                        needsEscape = true;
                    }
                }
            }

            if (needsEscape)
            {
                name = string.Format("[{0}]", name);
            }

            return name;
        }
    }
}
