namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string helper that the original build held, which this
    /// repository does not. It decodes nothing: every lookup yields the empty string.
    /// </summary>
    internal static class ProtectedStrings
    {
        internal static string Get(int id)
        {
            return string.Empty;
        }
    }
}
