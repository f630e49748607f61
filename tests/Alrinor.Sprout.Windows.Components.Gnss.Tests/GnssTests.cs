using System.Collections.Generic;
using System.Reflection;
using Alrinor.Sprout.Dom.Gnss;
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
        /// hands every change to the project at once. A WpfFact: every GNSS settings page (and the backstage's
        /// GnssParameterViewModel, the ribbon bars) derives from GnssSettingsBase, whose headerVisibility field is a
        /// System.Windows.Visibility (PresentationCore).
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
        /// GNSS processing and process-and-analyse need a GNSS processing licence: without one the commands' handlers
        /// (as RegisterCommands pairs them, called with the document context as the commands are) refuse, and running
        /// them leaves the project's GNSS settings as they were. The handlers are reached directly because each
        /// registered DelegateCommand (part 125) subscribes to PresentationCore's CommandManager when it is made.
        /// </summary>
        [Fact]
        public void ProcessCommands_WithoutLicence_StayDisabledAndChangeNothing()
        {
            using (var workspace = new TempWorkspace())
            {
                var settings = workspace.Project.GNSSSettings.Current;

                Assert.False((bool)Handler("CanProcessGNSSStandard", workspace.Document));
                Assert.False((bool)Handler("CanProcessAndAnalyseGNSS", workspace.Document));
                foreach (var name in new[] { "ProcessGNSS", "ProcessGNSSStandard", "ProcessAndAnalyseGNSS" })
                {
                    Handler(name, workspace.Document);
                }

                Assert.Same(settings, workspace.Project.GNSSSettings.Current);
            }
        }

        /// <summary>
        /// Refreshing a SmartNet provider's reference stations when reconnecting fails (here no SmartNet login is set up)
        /// gets no fresh site list, so it leaves the provider's cached stations, favourites too, as they are.
        /// </summary>
        [Fact]
        public void SmartNetSiteList_WhenReconnectFails_KeepsTheCachedStations()
        {
            using (var workspace = new TempWorkspace(() => Alrinor.Sprout.Workspace.SettingGovernor.Register<ServiceSettings>("user")))
            {
                workspace.Put(new GNSSReferenceStation { StationId = "BASE", DataProvider = GNSSDataProvider.SmartNet, IsFavourite = true });

                var operations = typeof(Assembly).GetMethod("UpdateSmartNetSiteList", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(object), typeof(string) }, null)
                    .Invoke(null, new object[] { workspace.Document, GNSSDataProvider.SmartNet });

                Assert.Empty((IEnumerable<Alrinor.Sprout.Operations.Operation>)operations);
            }
        }

        static object Handler(string name, object parameter) =>
            typeof(Assembly).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(object) }, null).Invoke(null, new[] { parameter });
    }
}
