using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    public sealed partial class WizardPageResultViewModel
    {
        /// <summary>
        /// The last page of the foresight wizard; it lists the measured foresights of the wizard's application.
        /// </summary>
        public WizardPageResultViewModel(MeasureForesightWizardContext measureForesightWizardContext)
        {
            this.measureForesightWizardContext = measureForesightWizardContext;
            this._tpsMeasureForesights = new BindableCollection<WizardTPSMeasureForesightTargetInfoGridViewModel>();
            DisplayName = Properties.Resources.Wizard_MeasureForesight_Result_PageName;
        }
    }
}
