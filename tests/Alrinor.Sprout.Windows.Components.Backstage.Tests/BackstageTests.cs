using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Session;
using Caliburn.Micro;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;
using WpfFactAttribute = Alrinor.Sprout.Windows.Components.Tests.WpfFactAttribute;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tests
{
    public class BackstageTests
    {
        /// <summary>
        /// The new-project page creates the project file from the entered name and location and opens it as the
        /// session's active project.
        /// </summary>
        // WPF: the page's conditioned DelegateCommands follow CommandManager requeries, and the creation runs under
        // BusyManager (a System.Windows.Input.Cursor field): both PresentationCore.
        [WpfFact]
        public void NewProject_CreatesTheProjectInTheEnteredLocationAndActivatesIt()
        {
            // The program's domain module (part 074) adds the code tables' and coordinate systems' global catalogs.
            using (new TempWorkspace(AddGlobalCatalogs))
            {
                var page = new NewProjectViewModel();
                page.ProjectDetails.FileSystemLocation = WorkspaceConfiguration.DefaultDataPath + Path.DirectorySeparatorChar;
                page.ProjectDetails.IsCreateFolderStructureActive = false;
                page.ProjectDetails.ProjectName = "Quarry";
                // Initialises (loading the coordinate systems the creation waits for) and activates, as the backstage does.
                ((IActivate)page).Activate();
                Assert.True(page.CanCreateNewProject);

                page.CreateNewProject();

                Assert.True(WaitForActiveProject("Quarry"));
                Assert.Equal(
                    Path.Combine(WorkspaceConfiguration.DefaultDataPath, "Quarry.cmdb"),
                    SessionManager.Instance.ActiveSession.ProjectManager.ActiveProject.Catalog.ProjectReference.Storage.LocalDatabasePath());
            }
        }

        /// <summary>
        /// The project manager lists the session's registered projects; loading the one selected closes the open
        /// project and activates it.
        /// </summary>
        // WPF: the page holds a CollectionViewSource (PresentationFramework); the provider opens under BusyManager
        // (a System.Windows.Input.Cursor field, PresentationCore).
        [WpfFact]
        public void ProjectManager_LoadProjectActivatesTheSelectedProject()
        {
            using (new TempWorkspace())
            {
                var session = SessionManager.Instance.ActiveSession;
                Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.ComposeParts(new ShellExports());
                var page = new ProjectManagerViewModel(new ProjectViewModelsProvider(new Shell()));
                // The list is read (built) first; a project registered later joins it.
                Assert.DoesNotContain(page.Projects, p => p.ProjectName == "Quarry");

                // The project's file is there (the test workspace's store keeps the data beside it).
                var file = Path.Combine(WorkspaceConfiguration.DefaultDataPath, "Quarry.db");
                File.WriteAllText(file, string.Empty);
                var quarry = session.ProjectManager.Create(new ProjectMetadata { Name = "Quarry" }, StorageReference.CreateFromFilename(file));
                session.ProjectManager.RegisterProject(quarry, session.DefaultLocalInventory);
                page.SelectedProjects.Add(page.Projects.Single(p => p.ProjectName == "Quarry"));
                page.LoadProject();

                Assert.True(WaitForActiveProject("Quarry"));
            }
        }

        /// <summary>
        /// The info-and-settings page edits the active project's details; an edited surveyor applied from the page
        /// goes into the project's metadata.
        /// </summary>
        [Fact]
        public void ProjectInformation_ApplyWritesTheEditedDetailsToTheProject()
        {
            // The program's domain module (part 074) adds the code tables' global catalog.
            using (var workspace = new TempWorkspace(AddGlobalCatalogs))
            {
                // What InfoAndSettingViewModel builds, and hands the project on its activation.
                var details = new EditProjectInformationViewModel(new ProjectInformationViewModel(false, true));
                details.ProjectPerspective = workspace.Project;
                details.ProjectInformationViewModel.ProjectMetaData = workspace.Project.Catalog.ProjectReference.ProjectMetadata;
                ((IActivate)details).Activate();

                details.ProjectInformationViewModel.SurveyorName = "Ann Field";
                Assert.True(details.CanApply);
                details.Apply();

                Assert.Equal("Ann Field", workspace.Project.Catalog.ProjectReference.ProjectMetadata.SurveyorName);
                Assert.Equal("Survey", workspace.Project.Catalog.ProjectReference.ProjectMetadata.Name);
            }
        }

        /// <summary>
        /// A display preference is stored in the user settings as soon as it changes, and the page's reset puts
        /// the defaults back.
        /// </summary>
        [Fact]
        public void DisplayPreferences_StoreEachChangeAndResetToDefaults()
        {
            // The program's domain module (part 074) registers the user settings in the "user" catalog.
            using (new TempWorkspace(() => SettingGovernor.Register<UserSettings>("user")))
            {
                var page = new DisplayPreferencesViewModel();
                bool initial = UserSettings.Default.ShowCrosshair;

                page.ShowCrosshair = !initial;
                Assert.Equal(!initial, SettingGovernor.Get<UserSettings>().Current.ShowCrosshair);
                Assert.True(page.CanSetDefaultValues);

                page.SetDefaultValues();
                Assert.Equal(initial, SettingGovernor.Get<UserSettings>().Current.ShowCrosshair);
                Assert.False(page.CanSetDefaultValues);
            }
        }

        /// <summary>
        /// A user setting changed elsewhere while the display page was away is kept when the page is shown again
        /// and a display preference is changed.
        /// </summary>
        [Fact]
        public void DisplayPreferences_KeepASettingChangedElsewhereWhileThePageWasAway()
        {
            using (new TempWorkspace(() => SettingGovernor.Register<UserSettings>("user")))
            {
                var page = new DisplayPreferencesViewModel();
                var governor = SettingGovernor.Get<UserSettings>();
                var elsewhere = governor.GetWritableSettings();
                elsewhere.CheckForUpdateOnStartup = !elsewhere.CheckForUpdateOnStartup;
                governor.Update(elsewhere);

                ((IActivate)page).Activate();
                page.ShowCrosshair = !page.ShowCrosshair;

                Assert.Equal(elsewhere.CheckForUpdateOnStartup, governor.Current.CheckForUpdateOnStartup);
                Assert.Equal(page.ShowCrosshair, governor.Current.ShowCrosshair);
            }
        }

        static void AddGlobalCatalogs()
        {
            SessionManager.Instance.ActiveSession.AddGlobalCatalog("codes", "CodeTables");
            SessionManager.Instance.ActiveSession.AddGlobalCatalog("coordinateSystems", "CoordinateSystems");
        }

        static bool WaitForActiveProject(string name)
        {
            return SpinWait.SpinUntil(
                () => SessionManager.Instance.ActiveSession.ProjectManager.ActiveProject?.Catalog.ProjectReference.ProjectMetadata.Name == name,
                TimeSpan.FromSeconds(30));
        }

        /// <summary>What the shell exports that the project list asks for (it takes a screenshot only of an open project it activated).</summary>
        internal sealed class ShellExports
        {
            [Export(typeof(ICameraScreenshotProvider))]
            public ICameraScreenshotProvider Screenshots => null;
        }

        /// <summary>The shell's side of opening a project: the backstage closes.</summary>
        internal sealed class Shell : IShellViewModel
        {
            public bool HasActiveProject => SessionManager.Instance.ActiveSession.ProjectManager.HasActiveProject;
            public bool IsBackstageOpen { get; private set; } = true;
            public void CloseBackstage() => this.IsBackstageOpen = false;
            public void OpenBackstage() => this.IsBackstageOpen = true;
            public void ShowNewProject() { }
            public void ShowProjectManagement() { }
            public void UpdateJumpList() { }
            public void CloseProject() { }
        }
    }
}
