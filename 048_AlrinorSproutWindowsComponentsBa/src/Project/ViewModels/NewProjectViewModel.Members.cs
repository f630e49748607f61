// Members that NewProjectViewModel's own pieces call but no piece declares.
namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    public sealed partial class NewProjectViewModel
    {
        private bool usePublicServerLocation;

        private CancellationTokenSource tokenSource;

        /// <summary>
        /// The settings the new project gets: those of the chosen template (else the defaults) with the form's units,
        /// coordinate choices and axis directions (the reverse of UpdateProjectSettings).
        /// </summary>
        private ProjectSettings ProjectSettings
        {
            get
            {
                var settings = this.newProjectSettings != null ? new ProjectSettings(this.newProjectSettings) : new ProjectSettings();
                var units = settings.UnitSettings;
                if (this.selectedAngularUnit != null) { units.AngularUnit = this.selectedAngularUnit.Unit; units.AngularUnitPrecision = this.selectedAngularUnit.Precision; }
                if (this.selectedLinearUnit != null) { units.DistanceUnit = this.selectedLinearUnit.Unit; units.DistanceUnitPrecision = this.selectedLinearUnit.Precision; }
                if (this.selectedLatLongUnit != null) { units.LatLongUnit = this.selectedLatLongUnit.Unit; units.LatLongUnitPrecision = this.selectedLatLongUnit.Precision; }
                if (this.selectedAreaUnit != null) { units.AreaUnit = this.selectedAreaUnit.Unit; units.AreaUnitPrecision = this.selectedAreaUnit.Precision; }
                if (this.selectedVolumeUnit != null) { units.VolumeUnit = this.selectedVolumeUnit.Unit; units.VolumeUnitPrecision = this.selectedVolumeUnit.Precision; }
                if (this.selectedPressureUnit != null) { units.PressureUnit = this.selectedPressureUnit.Unit; units.PressureUnitPrecision = this.selectedPressureUnit.Precision; }
                if (this.selectedTemperatureUnit != null) { units.TemperatureUnit = this.selectedTemperatureUnit.Unit; units.TemperatureUnitPrecision = this.selectedTemperatureUnit.Precision; }
                if (this.selectedGradeUnit != null) { units.GradeUnit = this.selectedGradeUnit.Unit; units.GradeUnitPrecision = this.selectedGradeUnit.Precision; }
                if (this.selectedSlopeUnit != null) { units.SlopeUnit = this.selectedSlopeUnit.Unit; units.SlopeUnitPrecision = this.selectedSlopeUnit.Precision; }

                var coordinates = settings.CoordinateSystemSettings;
                coordinates.CoordinateOrder = this.selectedCoordinateOrder;
                if (this.CoordinateDisplay?.Value != null)
                {
                    coordinates.CoordinateDisplay = (Alrinor.Sprout.Dom.Persistence.Settings.CoordinateDisplay)this.CoordinateDisplay.Value;
                }

                coordinates.ShowLocalCartesian = this.showLocalCartesian;
                coordinates.ShowLocalGeodetic = this.showLocalGeodetic;
                coordinates.ShowWGS84Cartesian = this.showWGS84Cartesian;
                coordinates.ShowWGS84Geodetic = this.showWGS84Geodetic;
                settings.ReverseEastAxis = this.reverseEasting;
                settings.ReverseNorthAxis = this.reverseNorthing;
                return settings;
            }
        }

        /// <summary>
        /// The new project's metadata, from the entered details.
        /// </summary>
        private IProjectMetadata ProjectMetadata
        {
            get
            {
                var now = DateTime.Now;
                return new ProjectMetadata
                {
                    Name = this.ProjectDetails.ProjectName.Trim(),
                    Created = now,
                    LastModified = now,
                    ApplicationVersion = Product.FullVersionedName,
                    ProjectOwner = this.ProjectDetails.ProjectOwner,
                    SurveyorName = this.ProjectDetails.SurveyorName,
                    SurveyorNumber = this.ProjectDetails.SurveyorNumber,
                    SurveyorEmail = this.ProjectDetails.SurveyorEmail,
                    Comments = this.ProjectDetails.Comments,
                    Tags = this.ProjectDetails.Tags,
                    CustomerId = this.ProjectDetails.CustomerId,
                    CustomerContactPerson = this.ProjectDetails.CustomerContactPerson,
                    CustomerContactNumber = this.ProjectDetails.CustomerContactNumber,
                    CustomerEmail = this.ProjectDetails.CustomerEmail,
                    CustomerSkype = this.ProjectDetails.CustomerSkype,
                    CustomerWebsite = this.ProjectDetails.CustomerWebsite
                };
            }
        }

        private Dispatcher Dispatcher => System.Windows.Application.Current.Dispatcher;

        /// <summary>
        /// Whether the location is on a web (public) server rather than in the file system.
        /// </summary>
        private static bool IsWebLocation(ProjectLocationViewModel location) => location != null && location.HasPublicServerLocation;

        /// <summary>
        /// Runs the work under the application's busy indicator, handing it a progress sink and the cancellation token.
        /// </summary>
        private async Task BlockingProgress(Func<IProgress<ProgressInformation>, CancellationToken, Task> work, object progressOptions, CancellationToken cancellationToken, object owner)
        {
            using (BusyManager.Instance.GetTicket(this.GetType(), "NewProject"))
            {
                await work(new Progress<ProgressInformation>(), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the project file in the entered location (with its folder when a folder structure is
        /// asked for), registers it in the local inventory, then opens and activates it with the chosen
        /// template, coordinate system and code table.
        /// </summary>
        private void CreateNewProjectProvider(IProgress<ProgressInformation> progress, ProjectInformation projectInformation, ProjectSettings projectSettings, IProjectMetadata projectMetadata, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var fileName = this.NewProjectFileFullName;
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            var projectManager = this.activeSession.ProjectManager;
            var projectReference = projectManager.Create(projectMetadata, StorageReference.CreateFromFilename(fileName));
            projectManager.RegisterProject(projectReference, this.activeSession.DefaultLocalInventory);

            var template = this.newProjectTemplate != null ? new ProjectSettingsTemplate(this.newProjectTemplate) : new ProjectSettingsTemplate();
            template.ProjectSettings = projectSettings;

            this.coordinatSystemsLoaded.Wait(cancellationToken);
            var transformationSet = this.selectedCoordinateSystem == null || this.selectedCoordinateSystem == MasterCoordinateSystemViewModel.EmptyTransformationSetGridViewModel
                ? null
                : this.selectedCoordinateSystem.TransformationSet;
            var coordinateSystems = transformationSet == null ? null : ((Perspective<IGlobalCatalog>)this.activeSession[GlobalCatalogId.CoordinateSystems]).Catalog;
            var codeTable = this.ProjectDetails.IsEmptyCodeTableSelected ? null : this.ProjectDetails.SelectedCodeTable.CodeTable;

            new ProjectBuilder(this.activeSession, projectReference, coordinateSystems, transformationSet, codeTable, template, this.selectedProjectTemplate?.Perspective?.Catalog).CreateOpenAndActivate();
        }

        /// <summary>
        /// Work done each time the page is shown: the last settings, then the template list.
        /// </summary>
        private void RunActivationTask()
        {
            this.ReadLastProjectSettings(false);
            this.RefreshProjectTemplates();
        }

        /// <summary>
        /// Progress reports of project creation (nothing is reported beyond the busy indicator).
        /// </summary>
        private sealed class ProgressInformation
        {
        }

        private static class LocalizedStrings
        {
            /// <summary>The message of a cancelled creation, which is not reported as an error.</summary>
            public static string ProjectCreationCanceledMessage => new OperationCanceledException().Message;
        }
    }

    /// <summary>
    /// Default folders of the new-project page (each ends with a separator, as the page joins names to it).
    /// </summary>
    internal static class ExternalStorage
    {
        public static string DefaultWorkspaceFolder => Path.Combine(EnvironmentPath.MyDocuments, "Projects") + Path.DirectorySeparatorChar;

        public static string DefaultProjectTemplateFolder => Path.Combine(EnvironmentPath.MyDocuments, "Project Templates") + Path.DirectorySeparatorChar;
    }
}

namespace Alrinor.Sprout.Windows.Components.Backstage.Project
{
    /// <summary>
    /// The details a new project is created from (<see cref="ViewModels.ProjectInformationViewModel.Clone"/>).
    /// </summary>
    public sealed class ProjectInformation
    {
        public string ProjectName { get; set; }
    }
}
