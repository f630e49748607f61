/*
 * Summary page: it lists the four chosen folders and starts planning when the user presses Next.
 * The list is built from IConfigurationService on each read, so it always shows the current folder
 * values. Returning true from ExecuteNext lets RootViewModel move on to the progress page.
 */
using System;
using System.Collections.Generic;
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.UI.Resources;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
    class SummaryViewModel : ViewModelBase
    {
        private readonly IConfigurationService configurationService;
        private List<string> settingsInfos;

        public SummaryViewModel(RootViewModel rootViewModel, IConfigurationService configurationService) : base(rootViewModel)
        {
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
            settingsInfos = new List<string>();
        }

        public List<string> SummarySettingsList
        {
            get
            {
                // A new list is formatted on every get, so it reflects folder changes made on
                // earlier pages.
                var summaryStrings = FullSummaryListView();
                return summaryStrings;
            }

            set
            {
                if (settingsInfos != null)
                {
                    settingsInfos = value;
                    OnPropertyChanged(nameof(SummarySettingsList));
                }
            }
        }

        public override bool ExecuteNext()
        {
            // Planning starts here, before RootViewModel pushes ProgressViewModel.
            Bundle.Plan();

            return true;
        }

        private List<string> FullSummaryListView()
        {
            // Each localized format string gets its one folder path, in the order install, common
            // data, local data, documents root.
            var summaryStrings = new List<string>()
                                 {
                                     string.Format(Strings.SummaryAppLocation, configurationService.InfinityInstallFolder), string.Format(Strings.SummaryCommonApplicationData, configurationService.InfinityCommonApplicationDataFolder),
                                     string.Format(Strings.SummaryLocalApplicationData, configurationService.InfinityLocalApplicationDataFolder), string.Format(Strings.SummaryUserDocumentsAlrinorRoot, configurationService.AlrinorDocumentsRootFolder)
                                 };

            return summaryStrings;
        }
    }
}
