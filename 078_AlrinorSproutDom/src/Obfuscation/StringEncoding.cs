namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string helper that the original build held, which this
    /// repository does not. It decodes nothing: every lookup yields the empty string.
    /// </summary>
    internal static class StringEncoding
    {
        internal static string GetUTF8BytesString(int a, int b, int c, int d)
        {
            return string.Empty;
        }
    }
}
