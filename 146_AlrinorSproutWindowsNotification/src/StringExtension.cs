/*
 * String helpers declared as extensions on object that cast their arguments to string, so a
 * non-string argument throws InvalidCastException. IsNullOrEmptyOrEquals is the comparison
 * Shortcut uses for its property checks.
 */
using System;
using System.Text;

namespace Alrinor.Sprout.Windows.Notifications
{
    internal static class StringExtension
    {
        /// <summary>
        /// overloaded string equals to deal with null values 
        /// </summary>
        /// <param name="a">first value</param>
        /// <param name="b">second value</param>
        /// <param name="comparisonType">StringComparison</param>
        /// <returns>type bool</returns>
        public static bool IsNullOrEmptyOrEquals(this object a, object b, StringComparison comparisonType)
        {
            // Null and empty count as the same value: a "" with b null returns true, while a ""
            // with b "x" falls through to string.Equals and returns false.
            if (string.IsNullOrEmpty((string)a))
            {
                if (string.IsNullOrEmpty((string)b))
                {
                    return true;
                }
            }

            return string.Equals((string)a, (string)b, comparisonType);
        }

        /// <summary>
        /// Inserts separator before each uppercase letter whose preceding character is not
        /// uppercase: "FooBar" with '_' gives "Foo_Bar", "fooBAR" gives "foo_BAR", and "ABCDef" is
        /// unchanged. Null or empty input is returned as it is.
        /// </summary>
        public static string ToCamelWithSeparator(this object source, char separator)
        {
            if (string.IsNullOrEmpty((string) source))
            {
               return (string)source;
            }

            var chars = ((string)source).ToCharArray();

            // The first character is copied without a check, so the result never starts with a
            // separator.
            var result = new StringBuilder(chars[0].ToString());

            for (var i = 1; i < chars.Length; i++)
            {
                if (char.IsUpper(chars[i]) && !char.IsUpper(chars[i - 1]))
                {
                    result.Append(separator);
                }

                result.Append(chars[i]);
            }

            return result.ToString();
        }
    }
}
