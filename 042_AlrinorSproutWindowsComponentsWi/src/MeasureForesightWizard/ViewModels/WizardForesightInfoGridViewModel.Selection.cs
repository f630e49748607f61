using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    public sealed partial class WizardForesightInfoGridViewModel
    {
        /// <summary>
        /// Gets whether the row still offers measurements for the current observation kind (the kind
        /// update leaves it enabled).
        /// </summary>
        public bool HasSelectedObservations => this.IsEnabled && this.TPSMeasurements.Any();
    }
}
