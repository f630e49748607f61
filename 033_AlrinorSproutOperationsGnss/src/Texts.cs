namespace Alrinor.Sprout.Operations.Gnss
{
    /// <summary>
    /// Stands in for the obfuscator's hidden-string table of the original build, which this
    /// repository does not hold. It decodes nothing: every lookup yields its key, so a
    /// hidden audit-log kind stays non-empty and the operation is recorded for undo.
    /// </summary>
    internal static class Texts
    {
        internal static string Get(string key)
        {
            return key;
        }
    }
}
