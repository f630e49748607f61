/*
 * Builds the settings page of the update-setups wizard. It keeps the wizard context, takes the
 * available-setups root label and the page title from resources, and starts with both selection
 * lists empty.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    public sealed partial class WizardPageSettingsViewModel
    {
        /// <summary>
        /// The update-setups page that moves setups from the available list to the list of setups to update.
        /// </summary>
        public WizardPageSettingsViewModel(UpdateSetupsWizardContext updateSetupsWizardContext)
        {
            this.updateSetupsWizardContext = updateSetupsWizardContext;
            this.availableSetupsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Properties.Resources.Wizard_UpdateSetups_AvailableSetups));
            // Each list has its own selection collection, so selecting in one list does not change
            // the other.
            this.selectedAvailableSetupsViewModels = new BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>>();
            this.selectedSetupsToUpdateViewModels = new BindableCollection<NodeViewModel<TPSInstrumentSetupGridViewModel>>();
            this.DisplayName = Properties.Resources.Wizard_UpdateSetups_SettingsPage_DisplayName;
        }
    }
}
