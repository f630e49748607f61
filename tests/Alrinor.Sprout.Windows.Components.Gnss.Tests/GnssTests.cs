using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Caliburn.Micro;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tests
{
    public class GnssTests
    {
        /// <summary>
        /// The GNSS settings pages edit a copy of the open project's GNSS settings; a page that stores each update
        /// hands every change to the project at once.
        /// </summary>
        [WpfFact]
        public void SettingsPage_StoresTheEditInTheProjectsGnssSettings()
        {
            using (var workspace = new TempWorkspace())
            {
                var page = new GnssSettingsComputationParametersViewModel(
                    workspace.Document,
                    true,
                    new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings),
                    new ActiveProjectSettingMediator<GNSSSettings>(p => p.GNSSSettings));
                ((IActivate)page).Activate();
                bool before = workspace.Project.GNSSSettings.Current.ProcessingParameters.UseXRTK;

                page.UseXRtk = !before;

                Assert.Equal(!before, workspace.Project.GNSSSettings.Current.ProcessingParameters.UseXRTK);
            }
        }

        /// <summary>
        /// GNSS processing and process-and-analyse need a GNSS processing licence: without one the registered commands
        /// stay disabled, and running them leaves the project's GNSS settings as they were.
        /// </summary>
        [WpfFact]
        public void ProcessCommands_WithoutLicence_StayDisabledAndChangeNothing()
        {
            using (var workspace = new TempWorkspace())
            {
                Assembly.Initialize();
                var settings = workspace.Project.GNSSSettings.Current;

                foreach (var name in new[] { "ProcessGNSS", "ProcessGNSSStandard", "ProcessAndAnalyseGNSS" })
                {
                    var command = Alrinor.Sprout.ComponentModel.CommandProvider.Instance.GetCommand(name).Command;
                    Assert.False(command.CanExecute(workspace.Document));
                    command.Execute(workspace.Document);
                }

                Assert.Same(settings, workspace.Project.GNSSSettings.Current);
            }
        }
    }
}
