namespace Alrinor.Sprout.Extensions
{
    /// <summary>
    /// Helpers called on strings.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// The string's hash code; 0 for null.
        /// </summary>
        public static int GetSafeHashCode(this string value)
        {
            return value == null ? 0 : value.GetHashCode();
        }
    }
}
