using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard
{
    public partial class MeasureForesightWizardContext
    {
        /// <summary>
        /// Opens an existing foresight application of the setup for editing (the counterpart of UpdateTPSInstrumentSetup, which
        /// adds a new one).
        /// </summary>
        public void EditTPSMeasureForesightApplication(TPSInstrumentSetup tpsInstrumentSetup, TPSMeasureForesightApplication application)
        {
            this.IsCreateMode = false;
            this.TPSInstrumentSetupViewModel = (TPSInstrumentSetupViewModel)SproutDomainViewModel.Box(tpsInstrumentSetup);
            this.TPSMeasureForesightApplicationViewModel = this.TPSInstrumentSetupViewModel.TryBoxAdditional<TPSMeasureForesightApplicationViewModel>(application);
        }
    }
}
