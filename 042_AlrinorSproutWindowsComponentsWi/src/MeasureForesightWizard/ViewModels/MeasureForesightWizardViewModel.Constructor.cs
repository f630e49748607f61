using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard.ViewModels
{
  public sealed partial class MeasureForesightWizardViewModel
  {
    /// <summary>
    /// The wizard over a setup's foresight measurement: a new application on the setup when none is given, else the given one.
    /// </summary>
    public MeasureForesightWizardViewModel(IDocumentContext documentContext, TPSInstrumentSetup tpsInstrumentSetup, TPSMeasureForesightApplication measureForesightApplication)
    {
      this.measureForesightWizardContext = new MeasureForesightWizardContext(documentContext);
      this.DisplayName = Properties.Resources.Wizard_MeasureForesight_DisplayName;
      if (measureForesightApplication == null)
      {
        this.measureForesightWizardContext.UpdateTPSInstrumentSetup(tpsInstrumentSetup);
      }
      else
      {
        this.measureForesightWizardContext.EditTPSMeasureForesightApplication(tpsInstrumentSetup, measureForesightApplication);
      }
    }
  }
}
