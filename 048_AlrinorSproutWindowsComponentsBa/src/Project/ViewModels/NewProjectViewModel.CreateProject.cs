/*
 * Turns the values entered on the new-project screens into a project on disk and into a project
 * settings template. CreateProject copies the entered details into metadata and, for local
 * locations, can create a folder layout first. It then has the active session's project manager
 * create the project, and a builder creates, opens and activates it. After that it records the
 * chosen location and template for next time. CreateProjectSettings reads the unit, coordinate and
 * area-specific settings view models, plus the active session definition, into one template. It
 * uses the same activeSession field as CreateProject.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Events;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.Components.Misc.Backstage;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        private async void CreateProject()
        {
            // The busy ticket stays held across the awaited build, so the wait indicator stays up
            // until the project is activated or an error has been shown.
            using (var busyTicket = BusyManager.Instance.GetTicket(GetType(), Properties.Resources.NewProject_PleaseWait))
            {
                // Exceptions from any step inside, including the awaited build, end up in the
                // error dialog instead of escaping this async void method.
                try
                {
                    // LastModified takes local time when creation starts, and InformationString
                    // records the product's full versioned name.
                    IProjectMetadata projectMetadata = new ProjectMetadata()
                    {
                        LastModified = DateTime.Now,
                        Name = ProjectInformation.ProjectName,
                        ProjectOwner = ProjectInformation.ProjectOwner,
                        SurveyorName = ProjectInformation.SurveyorName,
                        SurveyorEmail = ProjectInformation.SurveyorEmail,
                        Comments = ProjectInformation.Comments,
                        Tags = ProjectInformation.Tags,

                        CustomerId = ProjectInformation.CustomerId,
                        CustomerContactPerson = ProjectInformation.CustomerContactPerson,
                        CustomerContactNumber = ProjectInformation.CustomerContactNumber,
                        CustomerEmail = ProjectInformation.CustomerEmail,
                        CustomerSkype = ProjectInformation.CustomerSkype,
                        CustomerWebsite = ProjectInformation.CustomerWebsite,

                        InformationString = Product.FullVersionedName
                    };

                    // Folders are created only for a location that is not on a server and only
                    // when the user turned this option on.
                    if (!ProjectLocation.IsServerLocation && ProjectInformation.IsCreateFolderStructureActive)
                    {
                        string rootSystemLocation = ProjectInformation.FileSystemLocation;

                        foreach (var entry in FolderStructureTemplates.Instance.Get("Default"))
                        {
                            // Each template entry is joined to the project folder, so an entry
                            // "Data" under "C:\Jobs\A" gives "C:\Jobs\A\Data". CreateDirectory
                            // also creates missing parents and does nothing when the folder
                            // already exists.
                            Directory.CreateDirectory(Path.Combine(rootSystemLocation, entry));
                        }
                    }
                    
                    var storageReference = StorageReference.CreateFromFilename(ProjectInformation.ProjectFileName);

                    ProjectManager projectManager = activeSession.ProjectManager;
                    // The project is registered with the manager first, because the builder needs
                    // the returned reference together with the session's default local inventory
                    // and the selected template.
                    IProjectReference projectReference = projectManager.Create(projectMetadata, storageReference);
                    Inventory projectInventory = activeSession.DefaultLocalInventory;
                    // Because this call is awaited, later steps run only once the project has been
                    // created, opened and activated.
                    await new ProjectBuilder(ProjectFileContext.Create(projectReference, projectInventory, ProjectLocation.ProjectTemplate), activeSession, projectManager, ProjectLocation.CreateNewProjectIn(ProjectLocation.ProjectTemplateLocation)).CreateOpenAndActivateAsync();

                    // This is reached only after a successful build, so a failed creation leaves
                    // the remembered settings unchanged.
                    SaveRecentNewProjectSettings();
                }
                catch (Exception ex)
                {
                    // The shown text is the resource prefix followed directly by the exception
                    // message.
                    TaskDialog.ShowError(Properties.Resources.NewProject_ErrorCreatingProject + ex.Message);
                }
            }
        }

        private void SaveRecentNewProjectSettings()
        {
            var rnpsp = RecentNewProjectSettingsProvider.Instance;
            // The remembered location is taken from the folder entered in the project information,
            // not from the location view model.
            rnpsp.ProjectLocation = ProjectInformation.FileSystemLocation;
            rnpsp.ProjectTemplateLocation = ProjectLocation.ProjectTemplateLocation;
            rnpsp.ProjectTemplate = ProjectLocation.ProjectTemplate;
        }

        internal ProjectSettingsTemplate CreateProjectSettings()
        {
            var activeSession = this.activeSession;
            // The direct cast throws an InvalidCastException if the session definition is a
            // different type.
            var session = (SessionDefinition)activeSession.SessionDefinition;
            var settings = new ProjectSettingsTemplate();

            // The nested UnitSettings and CoordinateSystemSettings initializers have no new, so
            // they set properties on the instances the ProjectSettings constructor already holds
            // instead of replacing them.
            settings.ProjectSettings = new ProjectSettings()
            {
                UnitSettings =
                {
                    AngularUnit = this.UnitSettingsViewModel.AngularUnit,
                    AreaUnitPrecision = this.UnitSettingsViewModel.AreaPrecision,

                    DistanceUnit = this.UnitSettingsViewModel.DistanceUnit,
                    DistanceUnitPrecision = this.UnitSettingsViewModel.DistancePrecision,

                    LatLongUnit = this.UnitSettingsViewModel.LatLongAngularUnit,
                    LatLongUnitPrecision = this.UnitSettingsViewModel.LatLongPrecision,

                    PressureUnitPrecision = this.UnitSettingsViewModel.PressurePrecision,

                    TemperatureUnit = this.UnitSettingsViewModel.TemperatureUnit,
                    TemperatureUnitPrecision = this.UnitSettingsViewModel.TemperaturePrecision,

                    VolumeUnit = this.UnitSettingsViewModel.VolumeUnit,
                    VolumeUnitPrecision = this.UnitSettingsViewModel.VolumePrecision,

                    GradeUnit = this.UnitSettingsViewModel.GradeUnit,
                    SlopeUnit = this.UnitSettingsViewModel.SlopeUnit,
                    SlopeUnitPrecision = this.UnitSettingsViewModel.DistancePrecision,
                },
                CoordinateSystemSettings =
                {
                    CoordinateOrder = (Dom.Persistence.Settings.CoordinateOrder)CoordinateSettingsViewModel.CoordinateOrder.SelectedItem.Value,
                    CoordinateDisplay = (CoordinateDisplay)CoordinateSettingsViewModel.CoordinateDisplay.SelectedItem.Value,
                    ShowLocalGeodetic = CoordinateSettingsViewModel.ShowLocalGeodetic,
                    ShowWGS84Geodetic = CoordinateSettingsViewModel.ShowWGS84Geodetic,
                },

                ReverseEastAxis = session.ReverseEastAxis,
                ReverseNorthAxis = session.ReverseNorthAxis
            };

            // Each area view model builds its own settings object from its current state. These
            // assignments do not depend on each other.
            settings.AdjustmentSettings = AdjustmentSettingsViewModel.CreateProjectSettings();
            settings.GNSSSettings = GNSSSettingsViewModel.CreateProjectSettings();
            settings.CogoSettings = CogoSettingsViewModel.CreateProjectSettings();
            settings.CutFillMapSettings = CutFillMapSettingsViewModel.CreateProjectSettings();
            settings.MeshingSettings = MeshingSettingsViewModel.CreateProjectSettings();
            settings.LevelSettings = LevelSettingsViewModel.CreateProjectSettings();
            settings.InfrastructureSettings = InfrastructureSettingsViewModel.CreateProjectSettings();
            settings.ImagingSettings = ImagingSettingsViewModel.CreateProjectSettings();

            // The template is only returned here; nothing in this method saves it or applies it to
            // a project.
            return settings;
        }
    }
}
