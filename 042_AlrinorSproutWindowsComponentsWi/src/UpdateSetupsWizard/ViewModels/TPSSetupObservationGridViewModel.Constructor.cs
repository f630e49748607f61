/*
 * Builds an observation row under a setup in the update-setups wizard, creating the flyout and
 * commands for picking its target point.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using Alrinor.Sprout.Dom.Windows.Tps.Applications;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

    public sealed partial class TPSSetupObservationGridViewModel
    {
        /// <summary>
        /// An observation row under a setup of the update-setups wizard, with the flyout that picks its target point.
        /// </summary>
        public TPSSetupObservationGridViewModel(DomainItemViewModelContext context, TPSSetupObservationViewModel tpsSetupObservationViewModel)
            : base(context, tpsSetupObservationViewModel?.BoxedObject)
        {
            this.SelectTechnicalPointFlyout = new SelectTechnicalPointFlyoutViewModel();
            this.AcceptSelectTechnicalPointCommand = new DelegateCommand(this.OnAcceptSelectTechnicalPoint);
            this.CancelSelectTechnicalPointCommand = new DelegateCommand(this.OnCancelSelectTechnicalPoint);
            // Runs after the flyout and commands are created; a null observation passes null both
            // to the base and to this call.
            this.SetTPSSetupObservationViewModel(tpsSetupObservationViewModel);
        }
    }
}
