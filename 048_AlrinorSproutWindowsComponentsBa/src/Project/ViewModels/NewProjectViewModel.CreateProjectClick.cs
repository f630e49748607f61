/*
 * Creates a new project from the form's details and opens it. A busy ticket blocks user
 * interaction while project metadata is built from the entered details. A project reference is
 * then created and registered, either on the local file system or in a server inventory. Next,
 * project settings and a template are assembled from the selected units, coordinate options and
 * chosen template, and a ProjectBuilder runs through the busy worker. Afterwards the method
 * updates the master coordinate system, remembers the choices as recent new-project settings,
 * clears the form, logs the elapsed time and opens the shell. The finally block releases the busy
 * ticket on any exit, including the early return after a failed local creation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    /// <summary>
    /// Provides our view model for <see cref="NewProjectView"/>.
    /// </summary>
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        #region Methods

        /// <summary>
        /// Creates the new project from the entered details and opens it.
        /// </summary>
        public async void CreateProjectClick()
        {
            // Declared outside the try so the finally block can reach it; it stays null if
            // obtaining the ticket throws, and the null check in finally then skips disposal.
            IBusyTicket busyTicket = null;

            try
            {
                /* prevent user interactions until we are done creating the 
                 * new project */
                busyTicket = this.busyWorker.CreateTicket().GetBusyTicket("NewProject");

                // Start the stopwatch for execution time profiling
                var stopWatch = Stopwatch.StartNew();

                // Both branches below assign projectReference, and the local branch returns on
                // failure, so it is always assigned when the settings code runs.
                ProjectMetadata projectMetadata;
                IProjectReference projectReference;

                /* Create the project on the file storage. */
                var projectDisplayName =
                    ((string)this.ProjectDetails.Name).TrimEnd(Array.Empty<char>()); //Make sure we eliminate extra space.

                // The time is read once so that Created and Modified hold the same instant.
                var projectCreated = DateTime.UtcNow;
                projectMetadata = new ProjectMetadata()
                {
                    Created = projectCreated
                };
                projectMetadata.Modified = projectCreated;
                projectMetadata.DisplayName = projectDisplayName;
                projectMetadata.ProjectNumber = this.ProjectDetails.ProjectNumber;
                projectMetadata.Author = this.ProjectDetails.Author;
                projectMetadata.SurveyorNumber = this.ProjectDetails.SurveyorNumber;
                projectMetadata.Description = this.ProjectDetails.Description;
                projectMetadata.Company = this.ProjectDetails.Company;
                projectMetadata.Location = this.ProjectDetails.Location;
                projectMetadata.Client = this.ProjectDetails.Client;
                projectMetadata.CustomerContactPerson = (string)this.ProjectDetails.ClientPerson;
                projectMetadata.CustomerPhone = (string)this.ProjectDetails.ClientPhoneNumber;
                projectMetadata.CustomerEmail = this.ProjectDetails.CustomerEmail;
                projectMetadata.CustomerFax = (string)this.ProjectDetails.CustomerFaxNumber;
                projectMetadata.CustomerWebsite = this.ProjectDetails.CustomerWebsite;
                // Stamps the project with the version of the running application.
                projectMetadata.ApplicationVersion = Application.ApplicationVersion;

                /* Synchronous until we have an async storage API */
                if (this.UseFileSystemLocation
                    || this.SelectedProjectLocation == null
                    || !this.SelectedProjectLocation.IsServerLocation)
                {
                    // Taken when the file system location is chosen, when no location is selected,
                    // or when the selection is not a server location. Any exception while creating
                    // folders, creating the reference or registering it is logged and shown to the
                    // user, and the method then returns.
                    try
                    {
                        if (this.ProjectDetails.CreateFolderStructure)
                        {
                            var projectPath = this.NewProjectDirectoryFullName;
                            // Directory.CreateDirectory also creates missing parent folders and
                            // does nothing for a folder that already exists, so an existing
                            // project folder is not an error.
                            Directory.CreateDirectory(projectPath);

                            foreach (var subdirectory in NewProjectDirectoryStructure.Subdirectories)
                            {
                                // Each subdirectory name is relative to the project folder.
                                var directoryPath = Path.Combine(projectPath, subdirectory);
                                Directory.CreateDirectory(directoryPath);
                            }
                        }

                        // The reference points at the project file path, which is separate from
                        // the optional folder structure above.
                        var projectStorageReference = new StorageReference(this.NewProjectFileFullName);

                        projectReference =
                            this.activeSession.ProjectManager.CreateProjectReference(projectMetadata, projectStorageReference);

                        // Locally created projects go into the session's local inventory.
                        this.activeSession.ProjectManager.RegisterProject(projectReference, this.activeSession.LocalInventory);
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e, "An error occured during the project creation.");
                        MessageBoxService.ShowError(Resources.ProjectCreationFailed);
                        return;
                    }
                }
                else
                {
                    // The public server is used only when one exists and the user chose it. In
                    // that case the owner is null and the public inventory is used; otherwise the
                    // session's user owns the project in the location's own inventory.
                    var usePublicServer = this.HasPublicServerLocation && this.UsePublicServerLocation;
                    var owner = usePublicServer ? null : this.activeSession.Definition.UserName;
                    var inventory = usePublicServer
                                        ? this.SelectedProjectLocation.PublicInventory
                                        : this.SelectedProjectLocation.Inventory;

                    // Unlike the local branch, the storage comes from the inventory definition
                    // rather than from a file path.
                    projectReference = 
                        this.activeSession.ProjectManager.CreateProjectReference(
                                projectMetadata, 
                                inventory.Definition.Storage,
                                new ProjectOwner(owner));

                    this.activeSession.ProjectManager.RegisterProject(projectReference, inventory);
                }

                // Falls back to a default ProjectSettings when none has been set.
                if (this.newProjectSettings == null)
                {
                    this.newProjectSettings = new ProjectSettings();
                }

                /* Prepare and set the project settings. */
                var projectSettings = this.newProjectSettings.CreateWritableClone();
                // All edits go to the writable clone. Each unit and its precision are replaced
                // only when a selection exists; otherwise the value from the base settings stays.
                if (this.selectedAngularUnit != null)
                {
                    projectSettings.UnitSettings.AngularUnit = this.selectedAngularUnit.Unit;
                    projectSettings.UnitSettings.AngularUnitPrecision = this.selectedAngularUnit.Precision;
                }
                if (this.selectedAreaUnit != null)
                {
                    projectSettings.UnitSettings.AreaUnit = this.selectedAreaUnit.Unit;
                    projectSettings.UnitSettings.AreaUnitPrecision = this.selectedAreaUnit.Precision;
                }
                if (this.selectedLinearUnit != null)
                {
                    projectSettings.UnitSettings.LinearUnit = this.selectedLinearUnit.Unit;
                    projectSettings.UnitSettings.LinearUnitPrecision = this.selectedLinearUnit.Precision;
                }
                if (this.selectedLatLongUnit != null)
                {
                    projectSettings.UnitSettings.LatLongUnit = this.selectedLatLongUnit.Unit;
                    projectSettings.UnitSettings.LatLongUnitPrecision = this.selectedLatLongUnit.Precision;
                }

                // The coordinate order is assigned unconditionally, unlike the unit selections
                // around it.
                projectSettings.CoordinateSettings.CoordinateOrder = this.selectedCoordinateOrder;

                if (this.selectedPressureUnit != null)
                {
                    projectSettings.UnitSettings.PressureUnit = this.selectedPressureUnit.Unit;
                    projectSettings.UnitSettings.PressureUnitPrecision = this.selectedPressureUnit.Precision;
                }
                if (this.selectedTemperatureUnit != null)
                {
                    projectSettings.UnitSettings.TemperatureUnit = this.selectedTemperatureUnit.Unit;
                    projectSettings.UnitSettings.TemperatureUnitPrecision = this.selectedTemperatureUnit.Precision;
                }
                if (this.selectedVolumeUnit != null)
                {
                    projectSettings.UnitSettings.VolumeUnit = this.selectedVolumeUnit.Unit;
                    projectSettings.UnitSettings.VolumeUnitPrecision = this.selectedVolumeUnit.Precision;
                }
                if (this.selectedGradeUnit != null)
                {
                    projectSettings.UnitSettings.GradeUnit = this.selectedGradeUnit.Unit;
                    projectSettings.UnitSettings.GradeUnitPrecision = this.selectedGradeUnit.Precision;
                }
                if (this.selectedSlopeUnit != null)
                {
                    projectSettings.UnitSettings.SlopeUnit = this.selectedSlopeUnit.Unit;
                    projectSettings.UnitSettings.SlopeUnitPrecision = this.selectedSlopeUnit.Precision;
                }

                if (this.CoordinateDisplay.Value != null)
                {
                    // The selected value is converted to an integer and cast to the
                    // CoordinateDisplay enum.
                    projectSettings.CoordinateSettings.CoordinateDisplay = (CoordinateDisplay)Convert.ToInt32(this.CoordinateDisplay.Value);
                }

                projectSettings.CoordinateSettings.ShowLocalCartesian = this.ShowLocalCartesian;
                projectSettings.CoordinateSettings.ShowLocalGeodetic = this.ShowLocalGeodetic;
                projectSettings.CoordinateSettings.ShowWGS84Cartesian = this.ShowWGS84Cartesian;
                projectSettings.CoordinateSettings.ShowWGS84Geodetic = this.ShowWGS84Geodetic;
                projectSettings.ReverseEasting = this.ReverseEasting;
                projectSettings.ReverseNorthing = this.ReverseNorthing;

                // Prepare and set the project templates. 
                var newProjectTemplate = this.newProjectTemplate.Clone();
                // The cloned template takes the settings built above, replacing those it held.
                newProjectTemplate.ProjectSettings = projectSettings;
                if (this.selectedProjectTemplate?.Perspective != null)
                {
                    var projectPerspective = this.selectedProjectTemplate?.Perspective as ProjectPerspective;
                    // Settings are copied only from a ProjectPerspective of a template other than
                    // the default one. For the default template or any other perspective type, the
                    // cloned base template keeps its own settings.
                    if (projectPerspective != null
                        && this.selectedProjectTemplate != ProjectTemplateViewModel.DefaultProjectTemplateViewModel)
                    {
                        // Each Current value is cloned, so the new project does not hold the same
                        // settings objects as the template's perspective.
                        newProjectTemplate.AdjustmentSettings = projectPerspective.AdjustmentSettings.Current.Clone();
                        newProjectTemplate.TPSSettings = projectPerspective.TPSSettings.Current.Clone();
                        newProjectTemplate.GNSSSettings = projectPerspective.GNSSSettings.Current.Clone();
                        newProjectTemplate.CogoSettings = projectPerspective.CogoSettings.Current.Clone();
                        newProjectTemplate.ContourSettings = projectPerspective.ContourSettings.Current.Clone();
                        newProjectTemplate.CutFillMapSettings = projectPerspective.CutFillMapSettings.Current.Clone();
                        newProjectTemplate.MeshingSettings = projectPerspective.MeshingSettings.Current.Clone();
                        newProjectTemplate.LevelSettings = projectPerspective.LevelSettings.Current.Clone();
                        newProjectTemplate.StakeoutSettings = projectPerspective.StakeoutSettings.Current.Clone();
                        newProjectTemplate.InfrastructureSettings = projectPerspective.InfrastructureSettings.Current.Clone();
                        newProjectTemplate.ImagingSettings = projectPerspective.ImagingSettings.Current.Clone();
                    }
                }

                // Blocks until coordinatSystemsLoaded is signaled, so selectedCoordinateSystem is
                // read only after the coordinate systems have loaded; the method does not continue
                // before that.
                this.coordinatSystemsLoaded.WaitOne();

                // The empty placeholder entry means no coordinate system and becomes null.
                var transformationSet = this.selectedCoordinateSystem != MasterCoordinateSystemViewModel.EmptyTransformationSetGridViewModel
                                            ? this.selectedCoordinateSystem.GetModel()
                                            : null;
                // The code table is null when the empty table is selected. The template catalog is
                // null when there is no selected template or it has no perspective.
                var projectBuilder = new ProjectBuilder(
                    this.activeSession, 
                    projectReference,
                    ((Perspective<IGlobalCatalog>)this.activeSession["GlobalCatalog"]).Catalog,
                    transformationSet,
                    this.ProjectDetails.IsEmptyCodeTableSelected ? null : this.ProjectDetails.SelectedCodeTable.Model,
                    newProjectTemplate,
                    this.selectedProjectTemplate?.Perspective?.Catalog);

                // The build runs through the busy worker and is awaited, so everything below
                // happens only after the project has been built.
                await this.busyWorker.Execute(projectBuilder);

                // The master coordinate system is updated only when the project was built with a
                // transformation set, and only after the build finishes.
                if (transformationSet != null)
                {
                    CoordinateSystemHandler.Instance.UpdateMaster(transformationSet);
                }

                // ProjectTemplateName stays null for both no template and the default template, so
                // only a real template's name is remembered.
                var recentNewProjectSettings = new RecentNewProjectSettings
                {
                    CreateFolderStructure = this.ProjectDetails.CreateFolderStructure,
                    CoordinateSystemName = this.ProjectDetails.SelectedCoordinateSystemName,
                    ProjectTemplatePath = this.ProjectTemplatesLocation,
                    ProjectTemplateName = this.selectedProjectTemplate == null ? null :
                        this.selectedProjectTemplate == ProjectTemplateViewModel.DefaultProjectTemplateViewModel ? null :
                        this.selectedProjectTemplate.Name
                };

                // The assignment and the log entry run on a thread pool task that is awaited
                // before the form is cleared.
                await Task.Run(
                    () =>
                    {
                        this.recentNewProjectSettings = recentNewProjectSettings;
                        Logger.Info(CultureResources.GetValue("RecentNewProjectSettingsAssigned"));
                    });

                // The name is reset on its own line after ClearForm.
                this.ClearForm();
                this.ProjectDetails.Name = string.Empty;

                // The stopwatch is stopped only when the dispatcher reaches idle priority, so the
                // measurement also covers work queued before that point. For example, 1 minute and
                // 2.5 seconds is logged as 0h1min2s500ms.
                DispatcherHelper.BeginInvoke(
                    () =>
                    {
                        stopWatch.Stop();
                        Logger.Debug($"Project created in {stopWatch.Elapsed.Hours}h{stopWatch.Elapsed.Minutes}min{stopWatch.Elapsed.Seconds}s{stopWatch.Elapsed.Milliseconds}ms");
                    },
                    DispatcherPriority.ApplicationIdle);

                // The ticket is released here, before the shell opens, and the reference is
                // cleared so the finally block does not dispose it a second time.
                busyTicket?.Dispose();
                busyTicket = null;

                // The shell is opened only if the exported IShell is also an IShellViewModel;
                // otherwise nothing opens.
                var shell = ServiceLocator.Instance.GetExport<IShell>().Value as IShellViewModel;
                if (shell != null)
                {
                    shell.Open();
                }
            }
            finally
            {
                // Runs on the early return and on exceptions. After the normal release above the
                // reference is null, so this does nothing on the success path.
                busyTicket?.Dispose();
            }
        }

    #endregion
    }
}
