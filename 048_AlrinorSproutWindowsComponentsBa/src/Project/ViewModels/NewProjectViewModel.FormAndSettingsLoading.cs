using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Exchange.Services.ServiceInterface;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Misc.Backstage;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace.Project;
using GenericComparer = Alrinor.Sprout.Utility.Comparer.GenericComparer<Alrinor.Sprout.Dom.Project.InventoryDefinition>;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    using System.Windows;
    using Events;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;

    /// <summary>
    /// Displays the new project view
    /// </summary>
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        /// <summary>
        /// Gets the default project location.
        /// </summary>
        private static string GetDefaultProjectLocation()
        {
            string defaultLocation = ConfigurationManager.AppSettings.GetValueOrDefault("DefaultProjectLocation", ExternalStorage.DefaultWorkspaceFolder);
            // The folder is created when it is missing, so callers can rely on the returned path
            // existing.
            if (!Directory.Exists(defaultLocation))
            {
                Directory.CreateDirectory(defaultLocation);
            }

            return defaultLocation;
        }

        /// <summary>
        /// Determines whether the project template can be deleted.
        /// </summary>
        /// <param name="obj">
        /// The command parameter.
        /// </param>
        /// <returns>
        /// <c>true</c> if the project template can be deleted, otherwise <c>false</c>.
        /// </returns>
        private bool CanDeleteProjectTemplate(object obj)
        {
            var projectTemplate = obj as ProjectTemplateViewModel;
            return projectTemplate != null && !projectTemplate.IsPredefined;
        }

        /// <summary>
        /// Resets the view model to its default state.
        /// </summary>
        private void ClearForm()
        {
            this.ProjectDetails.ClearForm();
            // Surveyor details are filled in again after clearing, so a reset form still shows
            // them.
            this.RefreshSurveyorDetails();
        }

        /// <summary>
        /// Deletes the specified project template.
        /// </summary>
        /// <param name="obj">
        /// The project template which should be deleted.
        /// </param>
        /// <param name="moveToRecycleBin">
        /// A value indicating whether the project template should be recoverable after deleting
        /// </param>
        private void DeleteProjectTemplate(object obj, bool moveToRecycleBin)
        {
            var projectTemplate = obj as ProjectTemplateViewModel;
            // A null template or a permanent one is ignored, which matches
            // CanDeleteProjectTemplate.
            if (projectTemplate == null || projectTemplate.IsPredefined)
            {
                return;
            }

            // Deletion goes ahead only if the first command button was chosen. Any other answer
            // cancels it.
            if (TaskDialog.ShowWarning(Application.Current.MainWindow, string.Format(Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources.NewProjectView_ProjectTemplates_DeleteProjectTemplate, projectTemplate.Name), Resources.NewProjectView_ProjectTemplates_DeleteMessageBoxCaption, null, null) != TaskDialogResult.Ok)
            {
                return;
            }

            // The template is deleted only if it was actually in the list. The first remaining
            // template is then selected, or none when the list is empty.
            if (this.ProjectTemplates.Remove(projectTemplate))
            {
                projectTemplate.Delete(moveToRecycleBin);
                this.SelectedProjectTemplate = this.ProjectTemplates.FirstOrDefault();
            }
        }

        /// <summary>
        /// Loads the coordinate systems from the cache into the coordinate systems bindable collection.
        /// </summary>
        private void LoadCoordinateSystems()
        {
            // Create a new list so the old one would not be changed on updates.
            this.CoordinateSystems = new BindableCollection<TransformationSetGridViewModel>();
            using (var transformationSystemsAppender = new BindableCollectionAppender<TransformationSetGridViewModel>(this.CoordinateSystems))
            {
                // The empty transformation set always comes first, ahead of the name-sorted cached
                // sets.
                transformationSystemsAppender.Add(MasterCoordinateSystemViewModel.EmptyTransformationSetGridViewModel);
                transformationSystemsAppender.AddRange(from transformationSet in CoordinateSystemHandler.Instance.LoadGlobalCoordinatesSystems()
                                                       select new TransformationSetGridViewModel(DomainItemViewModelContext.Empty, transformationSet)
                                                                  into tansformationSystem
                                                       orderby tansformationSystem.Name
                                                       select tansformationSystem);
            }

            // A previous selection is kept only if the new list still contains it. Otherwise the
            // first entry is chosen, which is the empty set.
            if (this.selectedCoordinateSystem == null || !this.CoordinateSystems.Contains(this.selectedCoordinateSystem))
            {
                // The backing field is assigned directly, and the change is announced together
                // with the collection below.
                this.selectedCoordinateSystem = this.CoordinateSystems.FirstOrDefault();
            }

            // This signals that the coordinate systems are loaded. It is set before the change
            // notifications are raised.
            this.coordinatSystemsLoaded.Set();
            this.NotifyOfPropertyChange(nameof(this.CoordinateSystems));
            this.NotifyOfPropertyChange(nameof(this.SelectedCoordinateSystem));
        }

        /// <summary>
        /// Handles property changed events of the coordinate display.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnCoordinateDisplayChanged(object sender, PropertyChangedEventArgs e)
        {
#if OTHER_DOMAIN_VERSION
            this.NotifyOfPropertyChange(nameof(this.NewProjectDisplayFormat));
#endif
        }

        /// <summary>
        /// Handles  setting templates changes
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        /// <remarks>
        /// Should always be called on the main thread.
        /// </remarks>
        private void OnSettingsTemplatesChanged(object sender, EventArgs e)
        {
            // Reading the settings is queued on the dispatcher. Templates are reloaded only after
            // that queued read has finished.
            var refreshProjectTemplates = Application.Current.Dispatcher.InvokeAsync(() => this.ReadLastProjectSettings(false)).Task;
            refreshProjectTemplates.ContinueWithErrorLogging();
            // This continuation runs even when the read failed. The failure is logged by the
            // continuation above.
            refreshProjectTemplates.ContinueWith(task => this.RefreshProjectTemplates());
        }

        /// <summary>
        /// Handles property changed events of the project information.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void ProjectInformationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each change made into these properties causes changes on more than one property. 
            // In order for the folder list to be updated, the notification is made for all the properties.
#if OTHER_DOMAIN_VERSION
            if (e.PropertyName == nameof(ProjectInformationViewModel.IsGrouped) || e.PropertyName == nameof(ProjectInformationViewModel.ReportType) || e.PropertyName == nameof(ProjectInformationViewModel.StoreDataInSubfolders))
            {
                // An empty property name tells bindings that every property has changed, because
                // each of these three settings affects several derived values.
                this.NotifyOfPropertyChange(string.Empty);
            }
#endif
        }

        /// <summary>
        /// Loads the last used project settings into the view model.
        /// </summary>
        /// <param name="force">
        /// a value indicating whether the last used project settings should be reloaded if they do exist.
        /// </param>
        private void ReadLastProjectSettings(bool force)
        {
            // Settings that are already loaded are kept unless the caller forces a reload.
            if (this.newProjectSettings != null && !force)
            {
                return;
            }

            var defaultSettings = ProjectSettingsTemplateManager.Instance.LoadDefaultTemplate();
            // The flag is true only when no default-scale template exists and a blank template is
            // made in its place.
            this.isDefaultTemplate = defaultSettings == null;
            this.newProjectTemplate = defaultSettings ?? new Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettingsTemplate
                                                             {
#if OTHER_DOMAIN_VERSION
                                                                 Name = Resources.NewSproutProjectDefaultName,
#endif
                                                                 ProjectSettings = new Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings()
                                                             };
            // The same template is passed as both arguments, so the fresh template is applied
            // against itself.
            this.UpdateProjectSettings((Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)this.newProjectTemplate.ProjectSettings, this.newProjectTemplate.ProjectMetadata);
            this.UpdateTransformationSet(this.newProjectTemplate.CoordinateSystemName);
            this.UpdateCodeTable(this.newProjectTemplate.CodeTableName);

            var settings = RecentNewProjectSettingsProvider.Instance;
            // A remembered working folder is used only if it still exists, so the current location
            // is kept when the folder has been deleted.
            if (!string.IsNullOrEmpty(settings.StorageDirectory) && Directory.Exists(settings.StorageDirectory))
            {
                this.ProjectDetails.FileSystemLocation = settings.StorageDirectory;
            }

            this.ProjectDetails.IsCreateFolderStructureActive = settings.CreateFolderStructure;
            // An existing templates location is never overwritten. The stored choice is used only
            // if its folder still exists, and otherwise the default template folder is used.
            if (string.IsNullOrEmpty(this.ProjectTemplatesLocation))
            {
                this.ProjectTemplatesLocation = !string.IsNullOrEmpty(settings.ProjectTemplateLocation) && Directory.Exists(settings.ProjectTemplateLocation) ? settings.ProjectTemplateLocation : ExternalStorage.DefaultProjectTemplateFolder;
            }

            this.RefreshSurveyorDetails();
        }

        /// <summary>
        /// Reloads all available project locations.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1509:OpeningBracesMustNotBePrecededByBlankLine", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1117:ParametersMustBeOnSameLineOrSeparateLines", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1510:ElementMustNotBePrecededByBlankLine", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1507:CodeMustNotContainMultipleBlankLinesInARow", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Reviewed. Suppression is OK here."), SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1119:StatementMustNotUseUnnecessaryParenthesis", Justification = "Reviewed. Suppression is OK here.")]
        private void RefreshProjectLocations()
        {
            this.ProjectLocations.IsNotifying = false;
            // Change notifications are switched off while the list is rebuilt, so bound views see
            // one Refresh at the end and not an event for every Clear and Add.
            this.ProjectLocations.Clear();

            var inventories = this.activeSession.ProjectManager.InventoryDefinitions;
            // Definitions count as duplicates when Name and ServerAddress both match, so each
            // server/name pair gets at most one entry here.
            var revisedInventories = inventories.ToHashSet(new GenericComparer((s1, s2) => s1.Name == s2.Name && s1.Hostname() == s2.Hostname(), s => s.Name.GetHashCode() + s.Hostname().GetHashCode()));
            // Inventories are grouped by server address, and each non-empty address becomes one
            // location. Inventories with a null or empty address are skipped here.
            foreach (var inventory in this.activeSession.ProjectManager.Inventories.GroupBy(inventory => inventory.Definition.Hostname()).Where(inventory => !string.IsNullOrEmpty(inventory.Key)))
            {
                this.ProjectLocations.Add(new ProjectLocationViewModel(new ServerDefinition { Hostname = inventory.Key }, inventory));
                // Definitions already covered by a server group are removed, so only definitions
                // with no matching inventory are left for the loop below.
                revisedInventories.RemoveRange(inventory.Select(groupedInventory => groupedInventory.Definition));
            }

            // Each remaining definition gets its own location, even when several of them share a
            // server address.
            foreach (var inventory in revisedInventories)
            {
                this.ProjectLocations.Add(new ProjectLocationViewModel(new ServerDefinition { Hostname = inventory.Hostname() }, inventory));
            }

            if (this.SelectedProjectLocation != null)
            {
                // The old selection is mapped onto the rebuilt list by Equals. If it is no longer
                // there, this yields null and the fallback below applies.
                this.SelectedProjectLocation = this.ProjectLocations.FirstOrDefault(location => location.Equals(this.SelectedProjectLocation));
            }

            if (this.SelectedProjectLocation == null)
            {
                if (this.ProjectLocations.Count > 0)
                {
                    this.SelectedProjectLocation = this.ProjectLocations.First();
                }
                else
                {
                    // With no server locations at all, the file system becomes the storage target.
                    this.UseFileSystemLocation = true;
                }
            }

            this.ProjectLocations.IsNotifying = true;
            // Notifications are turned back on before Refresh so that this one reset reaches the
            // view.
            this.ProjectLocations.Refresh();
            this.NotifyOfPropertyChange(nameof(this.ProjectLocations));
            this.NotifyOfPropertyChange(nameof(this.SelectedProjectLocation));
        }
    }
}
