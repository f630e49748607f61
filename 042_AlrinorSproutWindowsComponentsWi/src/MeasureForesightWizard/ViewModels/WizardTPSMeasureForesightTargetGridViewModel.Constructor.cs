namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
  using System.Collections.Generic;
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Alrinor.Sprout.Geomatics.Contracts.Tps;
  using Caliburn.Micro;

  public partial class WizardTPSMeasureForesightTargetGridViewModel
  {
    /// <summary>
    /// A target row of the foresight calculation (the backsight or a foresight of the application), checked against the
    /// application's parameter; for the backsight the measurement rather than the target gives the point id and the values.
    /// </summary>
    public WizardTPSMeasureForesightTargetGridViewModel(ITPSMeasureForesightTarget tpsMeasureForesightTarget, ITPSMeasureForesightApplication tpsMeasureForesightApplication, bool overrideMeasurementUsage, ObservationKind observationKind)
    {
      this.tpsMeasureForesightApplication = tpsMeasureForesightApplication;
      this.tpsMeasureForesightParameter = tpsMeasureForesightApplication?.Parameter;
      this.overrideMeasurementUsage = overrideMeasurementUsage;
      this.observationKind = observationKind;
      this.toleranceCache = new Dictionary<string, IList<ITPSMeasurement>>();
      this.tpsMeasureForesightMeasurementGridViewModels = new BindableCollection<WizardTPSMeasureForesightMeasurementGridViewModel>();
      this.SetTPSMeasureForesightTarget(tpsMeasureForesightTarget);
    }
  }
}
