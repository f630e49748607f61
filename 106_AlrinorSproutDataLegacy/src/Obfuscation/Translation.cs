namespace Alrinor.Sprout.Data.Legacy
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string lookup of the original build (ProjectionRecord's
    /// type code), which this repository does not hold. It decodes nothing: every lookup yields the
    /// empty string.
    /// </summary>
    internal static class Translation
    {
        internal static string Translate(this object owner, string id)
        {
            return string.Empty;
        }
    }
}
