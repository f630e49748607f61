namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Text helpers for the values the HeXML 1.7 code list import reads.
    /// </summary>
    internal static class HeXml17FileImportStringExtensions
    {
        /// <summary>
        /// The text as it is shown: a missing value becomes the empty string and surrounding
        /// white space is dropped.
        /// </summary>
        internal static string ToFriendeyString(this string value)
        {
            return value == null ? string.Empty : value.Trim();
        }
    }
}
