/*
 * Upgrade page: it shows the existing install folder in its instruction and blocks Next while the
 * bundle is still Initializing.
 */
using System;
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.UI.Resources;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
    class UpgradeViewModel : ViewModelBase
    {
        private readonly IConfigurationService configurationService;

        public UpgradeViewModel(RootViewModel rootViewModel, IConfigurationService configurationService) : base(rootViewModel)
        {
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
        }

        public string UpgradeInstruction
        {
            // The folder is read on each get, so it shows the value set during detection.
            get { return string.Format(UI.Resources.Strings.Upgrade_Instructions, configurationService.InfinityInstallFolder); }
        }

        public override bool CanExecuteNext()
        {
            return Bundle.InstallationState != InstallationState.Initializing;
        }
    }
}
