namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    public partial class WizardPageTransformationResultViewModel
    {
        /// <summary>
        /// The tooltip of a height scale determination kind: its name.
        /// </summary>
        private string GetHeightScaleDeterminationKindDescription(object value) => value.ToString();
    }
}
