using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Misc.Backstage;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        private void RefreshProjectTemplates()
        {
            // The loading flag stays set through both the list fill and the default selection
            // below.
            IsLoadingProjectTemplates = true;

            var result = new BindableCollectionAppender<ProjectTemplateViewModel>(ProjectTemplates);

            try
            {
                // The recent settings entry is added before the folder scan, so it leads the list.
                if (!string.IsNullOrEmpty(RecentNewProjectSettingsProvider.Instance.ProjectTemplate))
                {
                    result.Add(new ProjectTemplateViewModel(RecentNewProjectSettingsProvider.Instance.ProjectTemplate));
                }

                if (Directory.Exists(ProjectTemplatesLocation))
                {
                    var templatePaths = Directory.EnumerateFiles(ProjectTemplatesLocation)
                        .Where(path => !Path.GetFileName(path).StartsWith("~") && !Path.GetFileName(path).StartsWith("._"))
                        .OrderBy(Path.GetFileNameWithoutExtension, NaturalStringComparer.DefaultInstance);

                    foreach (var template in from path in templatePaths
                                             select new ProjectTemplateViewModel(path))
                    {
                        result.Add(template);
                    }
                }
            }
            finally
            {
                // The appender is disposed in the finally block, so it is released even when
                // enumerating the template folder throws.
                ((IDisposable)result).Dispose();
            }

            ProjectTemplateViewModel defaultProjectTemplate = null;

            if (!string.IsNullOrEmpty(RecentNewProjectSettingsProvider.Instance.ProjectTemplate))
            {
                // The recent entry was built from this same ProjectSettingsName, so it is matched
                // by Location, ignoring case, and is preferred as the default.
                defaultProjectTemplate = ProjectTemplates.FirstOrDefault(x => x.Location.Equals(RecentNewProjectSettingsProvider.Instance.ProjectTemplate, StringComparison.OrdinalIgnoreCase));
            }

            // Falls back to the first listed template, and to null when no recent name is set and
            // the folder is missing or empty.
            SelectedProjectTemplate = defaultProjectTemplate ?? ProjectTemplates.FirstOrDefault();

            IsLoadingProjectTemplates = false;
        }

        private void RefreshSurveyorDetails()
        {
            // For the default template only the surveyor contact fields are filled, from the
            // current user. Customer and project fields keep their current values.
            if (isDefaultTemplate)
            {
                ProjectDetails.SurveyorEmail = currentUserEmail;
                ProjectDetails.SurveyorName = currentUserName;
                ProjectDetails.SurveyorNumber = currentUserPhoneNumber;
            }
            else
            {
                // For any other template every detail field, including the surveyor fields, is
                // overwritten from the template's metadata.
                ProjectDetails.ProjectOwner = newProjectTemplate.ProjectMetadata.ProjectOwner;
                ProjectDetails.SurveyorNumber = newProjectTemplate.ProjectMetadata.SurveyorNumber;
                ProjectDetails.Comments = newProjectTemplate.ProjectMetadata.Comments;
                ProjectDetails.CustomerContactNumber = (string)(newProjectTemplate.ProjectMetadata.CustomerContactNumber);
                ProjectDetails.CustomerContactPerson = newProjectTemplate.ProjectMetadata.CustomerContactPerson;
                ProjectDetails.CustomerEmail = (string)(newProjectTemplate.ProjectMetadata.CustomerEmail);
#if OTHER_DOMAIN_VERSION
                ProjectDetails.CustomerFax = (string)(newProjectTemplate.ProjectMetadata.CustomerFax);
#endif
                ProjectDetails.CustomerId = newProjectTemplate.ProjectMetadata.CustomerId;
                ProjectDetails.CustomerSkype = (string)(newProjectTemplate.ProjectMetadata.CustomerSkype);
                ProjectDetails.CustomerWebsite = (string)(newProjectTemplate.ProjectMetadata.CustomerWebsite);
                ProjectDetails.SurveyorEmail = newProjectTemplate.ProjectMetadata.SurveyorEmail;
                ProjectDetails.SurveyorName = newProjectTemplate.ProjectMetadata.SurveyorName;
                ProjectDetails.SurveyorNumber = (string)(newProjectTemplate.ProjectMetadata.SurveyorNumber);
                ProjectDetails.Tags = (string)(newProjectTemplate.ProjectMetadata.Tags);
            }
        }


        private void RemoveServerLocation(object obj)
        {
            var projectLocationViewModel = obj as ProjectLocationViewModel;

            if (projectLocationViewModel != null)
            {
                // The selected item is removed on the UI thread, which blocks until the removal is
                // done. Any argument that is not a ProjectLocationViewModel is ignored.
                Execute.OnUIThread(delegate ()
                {
#if OTHER_DOMAIN_VERSION
                    projectLocationViewModel.LocationItems.Remove(projectLocationViewModel.SelectedLocationItem);
#endif
                });
            }
        }

        private void UpdateCodeTable(string codeTableName)
        {
            if (string.IsNullOrEmpty(codeTableName))
            {
                // An empty or null name selects the first code table, or null when there are none.
                ProjectDetails.SelectedCodeTable = ProjectDetails.CodeTables.FirstOrDefault();
                return;
            }

            var codeTable = ProjectDetails.CodeTables?.FirstOrDefault(x => x.Name == codeTableName);
            // An unknown name leaves the current selection unchanged rather than clearing it.
            if (codeTable != null)
            {
                ProjectDetails.SelectedCodeTable = codeTable;
            }
        }

        #region Message handling

        private void UpdateCoordinateSystems(GlobalCatalogChangedEventArgs message)
        {
            // A reset reloads unconditionally, before the type and activation checks below, so it
            // also runs when CoordinateSystems is still null.
#if OTHER_DOMAIN_VERSION
            if (message.IsReset)
            {
                Execute.OnUIThread(this.LoadCoordinateSystems);
                return;
            }
#endif

            // Catalog changes that touch no TransformationSet do not affect the coordinate system
            // list.
            if (!message.AnyChangesOfType<TransformationSet>())
            {
                return;
            }

            // the view-model was never activated, ignore changes.
            if (CoordinateSystems == null)
            {
                return;
            }

            // New, modified and removed changes are checked separately, so one message can trigger
            // more than one reload.
            if (message.AnyNewEntityOfType<TransformationSet>())
            {
                Execute.OnUIThread(delegate ()
                {
                    this.LoadCoordinateSystems();
                });
            }

            if (message.AnyModifiedEntityOfType<TransformationSet>())
            {
                // Modifications are queued with BeginOnUIThread and do not wait, while additions
                // and removals reload synchronously with OnUIThread.
                Execute.BeginOnUIThread(delegate ()
                {
                    this.LoadCoordinateSystems();
                });
            }

            if (message.AnyRemovedEntityOfType<TransformationSet>())
            {
                Execute.OnUIThread(delegate ()
                {
                    this.LoadCoordinateSystems();
                });
            }
        }

        #endregion

        private void UpdateProjectSettings(ProjectSettings projectSettings, IProjectMetadata projectMetadata)
        {
            // Both settings and metadata are required. If either is null, nothing is applied and
            // the previous newProjectSettings is kept.
            if (projectSettings == null)
            {
                return;
            }

            if (projectMetadata == null)
            {
                return;
            }

            // Stored first because every setting read below comes from this field.
            newProjectSettings = projectSettings;

            var coordinateSystemSettings = newProjectSettings.CoordinateSystemSettings;
            ShowLocalGeodetic = coordinateSystemSettings.ShowLocalGeodetic;
            ShowLocalCartesian = coordinateSystemSettings.ShowLocalCartesian;
            ShowWGS84Geodetic = coordinateSystemSettings.ShowWGS84Geodetic;
            ShowWGS84Cartesian = coordinateSystemSettings.ShowWGS84Cartesian;
            SelectedCoordinateOrder = coordinateSystemSettings.CoordinateOrder;
            ReverseEasting = newProjectSettings.ReverseEastAxis;
            ReverseNorthing = newProjectSettings.ReverseNorthAxis;

            ProjectDetails.Comments = projectMetadata.Comments;
            ProjectDetails.CustomerContactNumber = (string)(projectMetadata.CustomerContactNumber);
            ProjectDetails.CustomerContactPerson = projectMetadata.CustomerContactPerson;
            ProjectDetails.CustomerEmail = (string)(projectMetadata.CustomerEmail);
#if OTHER_DOMAIN_VERSION
            ProjectDetails.CustomerFax = (string)(projectMetadata.CustomerFax);
#endif
            ProjectDetails.CustomerId = projectMetadata.CustomerId;
            ProjectDetails.CustomerSkype = (string)(projectMetadata.CustomerSkype);
            ProjectDetails.CustomerWebsite = (string)(projectMetadata.CustomerWebsite);
            ProjectDetails.SurveyorEmail = projectMetadata.SurveyorEmail;
            ProjectDetails.SurveyorName = projectMetadata.SurveyorName;
            ProjectDetails.SurveyorNumber = (string)(projectMetadata.SurveyorNumber);
            ProjectDetails.SurveyorNumber = projectMetadata.SurveyorNumber;
            ProjectDetails.ProjectOwner = projectMetadata.ProjectOwner;
            ProjectDetails.Tags = (string)(projectMetadata.Tags);

            // Each unit lookup yields null when the settings' unit is not among the offered
            // choices, which leaves that selection empty.
            SelectedLatLongUnit = LatLongUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.AngularUnit);
            SelectedLinearUnit = LinearUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.DistanceUnit);
            SelectedAngularUnit = AngularUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.AngularUnit);
            SelectedGradeUnit = SlopeUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.SlopeUnit);
            SelectedSlopeUnit = SlopeUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.SlopeUnit);
            SelectedTemperatureUnit = TemperatureUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.TemperatureUnit);
            SelectedPressureUnit = PressureUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.PressureUnit);
            SelectedAreaUnit = AreaUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.AreaUnit);
            SelectedVolumeUnit = VolumeUnits.FirstOrDefault(x => x.Unit == newProjectSettings.UnitSettings.VolumeUnit);
            // Matched by value against the metadata; no match sets SelectedValue to null.
            CoordinateDisplay.SelectedItem = CoordinateDisplay.Values.FirstOrDefault(x => x.Value.Equals(coordinateSystemSettings.CoordinateDisplay));
        }

    }
}
