namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows;

    using Caliburn.Micro;

    using static Alrinor.Sprout.Branding.Product;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using NLog;

    using Alrinor.Sprout.Web;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Components.Misc.Backstage;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    ///     View model for the new project screen
    /// </summary>
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        ///     Selects the coordinate system with the given transformation set name, or the first one.
        /// </summary>
        /// <param name="transformationSetName">The transformation set name.</param>
        private void UpdateTransformationSet(string transformationSetName)
        {
            var existingName = transformationSetName;
            // A null or empty name cannot match any set, so the first coordinate system is
            // selected; with an empty list the selection becomes null.
            if (string.IsNullOrEmpty(existingName))
            {
                this.SelectedCoordinateSystem = this.CoordinateSystems.FirstOrDefault();
                return;
            }

            // The comparison is ordinal and case sensitive, so a name that differs only in case
            // falls back to the first coordinate system.
            var existingTransformation =
                this.CoordinateSystems.FirstOrDefault(t => String.Equals(t.Name, existingName));
            // An unknown name never leaves the previous selection in place; it always falls back
            // to the first entry.
            this.SelectedCoordinateSystem = existingTransformation ?? this.CoordinateSystems.FirstOrDefault();
        }

        private void DeleteProjectTemplateExecute(object obj)
        {
            // Passing false deletes the template permanently instead of sending it to the recycle
            // bin.
            DeleteProjectTemplate(obj, false);
        }

        private void DeleteProjectTemplateToRecycleBinExecute(object obj)
        {
            // Passing true moves the template to the recycle bin so it can be restored.
            DeleteProjectTemplate(obj, true);
        }

        private void ExportSettingsExecute()
        {
            // False selects export in the shared read routine; import passes true.
            ReadLastProjectSettings(false);
        }

        /// <summary>
        ///     Handles the Readonly property changed event on Project Template
        /// </summary>
        /// <param name="task">The completed task.</param>
        private void HandleIsReadOnlyChangedEvent(Task task)
        {
            // The template list is refreshed after the read-only state changes, so the screen
            // shows the new state.
            this.RefreshProjectTemplates();
        }

        /// <summary>
        ///     Refreshes project templates to see updated changes
        /// </summary>
        /// <param name="task">The completed task.</param>
        private void HandleRefreshProjectTemplates(Task task)
        {
            // Validation runs before the default template is chosen, so the project details
            // reflect the refreshed template list before a selection is made.
            this.ProjectDetails.ValidationContext.Validate();
#if OTHER_DOMAIN_VERSION
            this.SetDefaultProjectTemplate();
#endif
        }

        private void ImportSettingsExecute()
        {
            // True selects import in the shared read routine; export passes false.
            ReadLastProjectSettings(true);
        }

        /// <summary>
        ///     Selects the default tool templates CollectionViewSource
        /// </summary>
        /// <param name="task">The completed task.</param>
        private void SetDefaultProjectTemplates(Task task)
        {
#if OTHER_DOMAIN_VERSION
            SetDefaultProjectTemplate();
#endif
        }

        /// <summary>
        ///     Determines whether the location has the name of the selected project location.
        /// </summary>
        /// <param name="location">The project location.</param>
        private bool IsSelectedProjectLocation(ProjectLocationViewModel location)
        {
            // Locations are matched by name, not by reference, so a rebuilt view model with the
            // same name still counts as selected; this throws if no location is selected.
            return string.Equals(location.LocationName, this.SelectedProjectLocation.LocationName);
        }

        /// <summary>
        ///     Sets the surveyor information.
        /// </summary>
        private void SetSurveyorInformation()
        {
            try
            {
                // UserPrincipal.Current queries the directory on each access, so each of the three
                // reads can fail on its own; a failure after the name is read leaves the later
                // fields at their previous values.
                currentUserName =
                    UserPrincipal.Current.DisplayName;

                currentUserEmail =
                    UserPrincipal.Current.EmailAddress;

                currentUserPhoneNumber =
                    UserPrincipal.Current.VoiceTelephoneNumber;

                // Only empty fields are filled, so details the user already typed or loaded from
                // settings are never overwritten by the account values.
                if (string.IsNullOrEmpty(this.ProjectDetails.SurveyorName))
                {
                    this.ProjectDetails.SurveyorName = currentUserName;
                }

                if (string.IsNullOrEmpty(this.ProjectDetails.SurveyorEmail))
                {
                    this.ProjectDetails.SurveyorEmail = currentUserEmail;
                }

                if (string.IsNullOrEmpty(this.ProjectDetails.SurveyorNumber))
                {
                    this.ProjectDetails.SurveyorNumber = currentUserPhoneNumber;
                }
            }
            catch (PrincipalServerDownException ex)
            {
                // Any failure here is logged and swallowed, so the screen still opens with blank
                // or partly filled surveyor details when the directory cannot be reached or the
                // machine is not on a domain.
                Logger.Error(ex);
            }
            catch (COMException ex)
            {
                Logger.Error(ex);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        ///     Determines whether the unit matches the angular unit of the new project settings.
        /// </summary>
        private bool AngularUnitRepresentsSessionAngularUnit(
            UnitViewModel<AngularUnit> unit)
        {
            // A unit counts as the project's unit only when both the unit and its precision match;
            // the same unit at a different precision is a separate entry in the list.
            return unit.Precision == newProjectSettings.UnitSettings.AngularUnitPrecision &&
                   unit.Unit == newProjectSettings.UnitSettings.AngularUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the area unit of the new project settings.
        /// </summary>
        private bool AreaUnitRepresentsSessionAreaUnit(
            UnitViewModel<AreaUnit> unit)
        {
            return unit.Precision == newProjectSettings.UnitSettings.AreaUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.AreaUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the linear unit of the new project settings.
        /// </summary>
        private bool LinearUnitRepresentsSessionLinearUnit(
            UnitViewModel<LinearUnit> unit)
        {
            return unit.Precision == newProjectSettings.UnitSettings.DistanceUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.DistanceUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the coordinates unit of the new project settings.
        /// </summary>
        private bool LatitudeLongitudeUnitRepresentsSessionLatitudeLongitudeUnit(
            UnitViewModel<AngularUnit> unit)
        {
            // Latitude and longitude use an angular unit type but are checked against their own
            // settings, so they may differ from the angular unit used for angles.
            return unit.Precision == newProjectSettings.UnitSettings.LatLongUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.LatLongUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the pressure unit of the new project settings.
        /// </summary>
        private bool PressureUnitRepresentsSessionPressureUnit(
            UnitViewModel<PressureUnit> unit)
        {
            return unit.Precision == newProjectSettings.UnitSettings.PressureUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.PressureUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the temperature unit of the new project settings.
        /// </summary>
        private bool TemperatureUnitRepresentsSessionTemperatureUnit(
            UnitViewModel<TemperatureUnit> unit)
        {
            return unit.Precision == newProjectSettings.UnitSettings.TemperatureUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.TemperatureUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the volume unit of the new project settings.
        /// </summary>
        private bool VolumeUnitRepresentsSessionVolumeUnit(
            UnitViewModel<VolumeUnit> unit)
        {
            return unit.Precision == newProjectSettings.UnitSettings.VolumeUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.VolumeUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the grade unit of the new project settings.
        /// </summary>
        private bool GradeUnitRepresentsSessionGradeUnit(
            UnitViewModel<SlopeUnit> unit)
        {
            // Grade and slope share the slope unit type but are compared with separate settings,
            // so each list keeps its own selection.
            return unit.Precision == newProjectSettings.UnitSettings.GradeUnitPrecision && unit.Unit == newProjectSettings.UnitSettings.GradeUnit;
        }

        /// <summary>
        ///     Determines whether the unit matches the slope unit of the new project settings.
        /// </summary>
        private bool SlopeUnitRepresentsSessionSlopeUnit(
            UnitViewModel<SlopeUnit> unit)
        {
            return unit.Precision == newProjectSettings.UnitSettings.SlopeUnitPrecision && unit.Unit ==
                   newProjectSettings.UnitSettings.SlopeUnit;
        }

        /// <summary>
        ///     Determines whether the value matches the coordinate display of the new project settings.
        /// </summary>
        private bool CoordinateDisplayRepresentsSessionCoordinateDisplay(
            EnumValue coordinateDisplay)
        {
            // The enum value is cast to CoordinateDisplay, so the listed values must hold that
            // enum type or the cast throws.
            return (CoordinateDisplay)coordinateDisplay.Value == this.newProjectSettings.CoordinateSystemSettings.CoordinateDisplay;
        }
    }
}
