namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
  using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

  public partial class StationAndMethodViewModel
  {
    /// <summary>
    /// The first page of the station setup wizard: the station and the setup method, with the flyout that picks a point.
    /// </summary>
    public StationAndMethodViewModel(StationSetupWizardViewModel parent)
    {
      this.parent = parent;
      this.selectTechnicalPointFlyout = new SelectTechnicalPointFlyoutViewModel();
      this.acceptPointCommand = new DelegateCommand(this.OnAcceptPoint);
      this.cancelSelectPointCommand = new DelegateCommand(this.OnCancelSelectPoint);
      this.DisplayName = Properties.Resources.StationSetup_StationMethod_PageName;
    }
  }
}
