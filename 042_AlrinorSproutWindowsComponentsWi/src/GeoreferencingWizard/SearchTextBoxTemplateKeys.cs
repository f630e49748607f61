namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard
{
    /// <summary>
    /// SearchTextBox data templates.
    /// </summary>
    internal static class SearchTextBoxTemplateKeys
    {
        /// <summary>
        /// Georeferencing Point search text box data template key.
        /// </summary>
        public const string WizardGeoreferencingPointSearchDataTemplate = "WizardGeoreferencingPointSearchDataTemplate";
    }
}
