namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Windows.Components.Contracts;

    public partial class WizardTPSMeasureForesightTargetInfoGridViewModel
    {
        /// <summary>
        /// A result row of the foresight wizard: the foresight's reduced values, turned by the reduced orientation (NaN: none).
        /// </summary>
        public WizardTPSMeasureForesightTargetInfoGridViewModel(IDocumentContext documentContext, ITPSMeasureForesightTarget tpsMeasureForesightTarget, double reducedOrientation)
        {
            this.documentContext = documentContext;
            this.reducedOrientation = reducedOrientation;
            this.SetTPSMeasureForesightTarget(tpsMeasureForesightTarget);
        }
    }
}
