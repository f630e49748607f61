/*
 * Welcome page: it blocks Next while the bundle's InstallationState is still Initializing.
 */
using Alrinor.Setup.Infinity.Mba.Models;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
    class WelcomeViewModel : ViewModelBase
    {
        public WelcomeViewModel(RootViewModel rootViewModel) : base(rootViewModel)
        {
        }

        public override bool CanExecuteNext()
        {
            return Bundle.InstallationState != InstallationState.Initializing;
        }
    }
}
