namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string helper that the original build held, which this
    /// repository does not. It decodes nothing: every lookup yields the empty string.
    /// </summary>
    internal static class Remember
    {
        internal static string String(int id)
        {
            return string.Empty;
        }
    }
}
