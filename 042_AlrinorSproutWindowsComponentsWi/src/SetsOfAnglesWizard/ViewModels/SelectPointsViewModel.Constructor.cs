/*
 * Sets up the points page by keeping the wizard context, building the method list from the
 * context's current method, starting two empty selection collections and wiring the accept and
 * cancel commands for the instrument setup choice.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
  using Alrinor.Sprout.ComponentModel.ViewModels;
  using Alrinor.Sprout.Dom.Tps.Applications;
  using Caliburn.Micro;

  public partial class SelectPointsViewModel
  {
    /// <summary>
    /// The sets-of-angles page that picks the setup and the target points; the method list shows the context's method.
    /// </summary>
    public SelectPointsViewModel(SetsOfAnglesWizardContext setsOfAnglesWizardContext)
    {
      this.setsOfAnglesWizardContext = setsOfAnglesWizardContext;
      // The context is read here, so a null context throws before the page is built.
      this.tpsSetsOfAnglesMethodViewModel = new EnumViewModel(typeof(TPSSetsOfAnglesMethod), setsOfAnglesWizardContext.Method);
      this.selectedTargets = new BindableCollection<object>();
      // Both collections start empty.
      this.selectedAddedTargets = new BindableCollection<object>();
      this.AcceptSelectTPSInstrumentSetupCommand = new DelegateCommand(this.OnAcceptSelectTPSInstrumentSetup);
      this.CancelSelectTPSInstrumentSetupCommand = new DelegateCommand(this.OnCancelSelectTPSInstrumentSetup);
      this.DisplayName = Properties.Resources.SOAWizard_PageSelectPointsName;
    }
  }
}
