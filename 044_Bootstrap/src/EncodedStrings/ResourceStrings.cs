namespace EncodedStrings
{
    /// <summary>
    /// Stands in for the encoded string table of the original build, which this repository does not
    /// hold. Every lookup yields the empty string, so no assembly name matches it.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string GetString(int offset)
        {
            return string.Empty;
        }
    }
}
