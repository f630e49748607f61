namespace ResourceStrings
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string table of the original build, which this
    /// repository does not hold. It decodes nothing: every lookup yields the empty string.
    /// </summary>
    internal static class COTgGRHMvt5KtCCK3K
    {
        internal static string ck9F8YdDIL(int id)
        {
            return string.Empty;
        }
    }
}
