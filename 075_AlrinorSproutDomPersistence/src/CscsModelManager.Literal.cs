namespace Alrinor.Sprout.Dom.Persistence
{
    public sealed partial class CscsModelManager
    {
        /// <summary>
        /// Stands in for the obfuscator's hidden-string table of the original build, which this
        /// repository does not hold. It decodes nothing: every lookup yields the empty string.
        /// </summary>
        private static string Literal(int id)
        {
            return string.Empty;
        }
    }
}
