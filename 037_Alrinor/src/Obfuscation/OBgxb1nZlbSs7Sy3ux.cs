namespace ResourceProvider
{
    /// <summary>
    /// Stands in for the obfuscator's encoded string table of the original build, which this
    /// repository does not hold. Every lookup yields the empty string.
    /// </summary>
    internal static class OBgxb1nZlbSs7Sy3ux
    {
        internal static string NAmJ0DZy9S(int offset)
        {
            return string.Empty;
        }
    }
}
