namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// Texts shared by the code-analysis suppressions of this assembly.
    /// </summary>
    internal static class ComponentModelConsts
    {
        /// <summary>
        /// Justification of a suppression whose rule was reviewed and does not apply.
        /// </summary>
        public const string LawSilenceSlaw = "Reviewed; the rule does not apply here.";
    }
}
