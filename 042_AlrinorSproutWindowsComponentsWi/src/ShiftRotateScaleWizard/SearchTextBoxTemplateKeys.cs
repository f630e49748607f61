namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard
{
    /// <summary>
    /// SearchTextBox data templates.
    /// </summary>
    internal static class SearchTextBoxTemplateKeys
    {
        /// <summary>
        /// Shift rotate and scale wizard destination search text box data template key.
        /// </summary>
        public const string WizardShiftRotateScaleDestination = "WizardShiftRotateScaleDestination";

        /// <summary>
        /// Shift rotate and scale wizard source search text box data template key.
        /// </summary>
        public const string WizardShiftRotateScaleSource = "WizardShiftRotateScaleSource";
    }
}
