namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    // The page's calculation-options flag, set by the .4 piece from the chosen transformation method.
    public partial class WizardPageTransformationSourceViewModel
    {
        private bool isCalculationOptionsEnabled;

        /// <summary>Whether the calculation options can be chosen for the current transformation method.</summary>
        public bool IsCalculationOptionsEnabled
        {
            get => this.isCalculationOptionsEnabled;
            set
            {
                if (this.isCalculationOptionsEnabled == value)
                {
                    return;
                }

                this.isCalculationOptionsEnabled = value;
                this.NotifyOfPropertyChange(nameof(this.IsCalculationOptionsEnabled));
            }
        }
    }
}
