namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ExtractTraverseViewModel
    {
        /// <summary>
        /// Stands in for the obfuscator's hidden-string lookup that ExtractTraverseViewModel.RemovalAndTraverseChecks calls for its change notices; it decodes
        /// nothing. The empty name it yields tells the bindings that every property may have changed.
        /// </summary>
        private static string GetString(int id)
        {
            return string.Empty;
        }
    }
}
