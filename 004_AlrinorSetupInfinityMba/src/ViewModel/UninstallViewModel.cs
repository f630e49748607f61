/*
 * Uninstall page: it edits the bundle's user-data cleanup flag and blocks Next while the bundle is
 * still Initializing.
 */
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.UI.Resources;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
    class UninstallViewModel : ViewModelBase
    {
        public UninstallViewModel(RootViewModel rootViewModel) : base(rootViewModel)
        {
        }

        public string NextButtonLabel
        {
            // When cleanup is chosen, Next leads to the cleanup confirmation page, so the button
            // reads Next instead of Uninstall.
            get { return ShouldCleanUserData ? Strings.Button_Next : Strings.Button_Uninstall; }
        }

        public bool ShouldCleanUserData
        {
            get { return Bundle.ShouldCleanUserData; }

            set
            {
                SetProperty(value, nameof(ShouldCleanUserData), newValue => { Bundle.ShouldCleanUserData = newValue; });
                // The label depends on this flag, so its change is raised too.
                OnPropertyChanged(nameof(NextButtonLabel));
            }
        }

        public override bool CanExecuteNext()
        {
            return Bundle.InstallationState != InstallationState.Initializing;
        }
    }
}
