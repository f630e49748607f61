namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// Texts of the ASCII export.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The value of a field that is not available.
        /// </summary>
        internal static string ASCII_field_na => "n/a";
    }
}
