namespace Alrinor.Sprout.Extensions
{
    using System.Linq;

    public static partial class StringExtensions
    {
        /// <summary>
        /// Only the digits of the value ("+1 (555) 010-2030" gives "15550102030"); empty for null.
        /// </summary>
        public static string RemoveNonDigitCharacters(this string value)
        {
            return value == null ? string.Empty : new string(value.Where(char.IsDigit).ToArray());
        }
    }
}
