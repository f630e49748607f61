namespace Alrinor.Sprout.Dom.Extensions
{
    /// <summary>
    /// Helpers called on strings.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
