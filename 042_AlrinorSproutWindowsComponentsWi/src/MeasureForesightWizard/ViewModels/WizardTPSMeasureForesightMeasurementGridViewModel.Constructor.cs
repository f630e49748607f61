/*
 * Builds one measurement row under a foresight target row: it stores the observation and the
 * parent target row, then hands the face reading to SetTPSMeasurement.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
  using Alrinor.Sprout.Dom.Tps;
  using Alrinor.Sprout.Dom.Tps.Applications;

  public partial class WizardTPSMeasureForesightMeasurementGridViewModel
  {
    /// <summary>
    /// A measurement row under a foresight target row: one face of the observation.
    /// </summary>
    public WizardTPSMeasureForesightMeasurementGridViewModel(ITPSMeasurement tpsMeasurement, ITPSMeasureForesightObservation tpsMeasureForesightObservation, WizardTPSMeasureForesightTargetGridViewModel tpsMeasureForesightTargetGridViewModel)
    {
      this.tpsMeasureForesightObservation = tpsMeasureForesightObservation;
      this.tpsMeasureForesightTargetGridViewModel = tpsMeasureForesightTargetGridViewModel;
      // Called last, so both fields above are already assigned when SetTPSMeasurement runs.
      this.SetTPSMeasurement(tpsMeasurement);
    }
  }
}
