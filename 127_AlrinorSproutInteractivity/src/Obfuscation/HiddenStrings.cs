namespace l2vD8Fitdl8qSVEp19
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string table of the original build, which this
    /// repository does not hold. It decodes nothing: every lookup yields the empty string.
    /// </summary>
    internal static class mEqmoE9UxRmX9ogcto
    {
        internal static string qZdWvqGMnV(int id)
        {
            return string.Empty;
        }
    }
}
