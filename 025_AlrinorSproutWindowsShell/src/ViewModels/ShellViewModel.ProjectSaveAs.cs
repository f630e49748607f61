/*
 * Runs the shell's "save project as" command for the active project. It pre-fills a save dialog
 * with the current file, or, for non-local storage, a default directory and a name built from the
 * project. After the user confirms, it saves to the chosen file under a busy ticket. An app
 * setting decides whether document templates are copied and whether the project is released first.
 * A successful save is added to the recent projects and the new project is reopened on a
 * background task.
 */
namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Caching;
    using System.Threading.Tasks;
    using System.Windows;

    using Caliburn.Micro;

    using Alrinor.Common;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Telemetry;
    using Alrinor.Sprout.Utility.Caching;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.Shell.Properties;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using Alrinor.Sprout.Operations.Mvs;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Defines the ShellViewModel class.
    /// </summary>
    /// <summary xml:lang="de">
    /// Definiert die ShellViewModel-Klasse.
    /// </summary>
    /// <summary xml:lang="fr">
    /// Définit la classe ShellViewModel.
    /// </summary>
    public sealed partial class ShellViewModel : Conductor<Screen>.Collection.AllActive, IShell, IPartImportsSatisfiedNotification,
                                         IHandle<ProjectEventArgs>, IHandle<LicenseInformationChangedEventArgs>,
                                         IWeakEventListener<SessionClosingEventArgs>, IShellViewModel, IDragDropHandler
    {
        #region Private Methods

        /// <summary>
        /// Being async void, this returns to its caller at the first await and the remaining steps
        /// finish later.
        /// </summary>
        private async void ProjectSaveAs()
        {
            var projectCatalog = this.GetActiveProjectCatalog();

            // Without an active project catalog there is nothing to save, so the command ends
            // silently.
            if (projectCatalog == null)
            {
                return;
            }

            // Only local storage has a database file, so only local projects take their filename
            // and directory from the current location.
            var isLocal = projectCatalog.Storage.IsLocal();

            var oldLocation =
                isLocal
                    ? projectCatalog.Storage.LocalDatabasePath()
                    : null;
            // For non-local storage the suggested name is the project name with the product
            // extension, so a project named Plant becomes Plant plus that extension.
            var oldFilename =
                isLocal
                    ? Path.GetFileName(oldLocation)
                    : Path.ChangeExtension(projectCatalog.ProjectReference.ProjectMetadata.Name, Product.ProjectFileExtension);
            var oldDirectory =
                isLocal
                    ? Path.GetDirectoryName(oldLocation)
                    : GetDefaultProjectDirectory();

            var filter = string.Format(
                    CultureInfo.CurrentUICulture,
                    Resources.ShellViewModel_ProjectSaveAs_Filter,
                    Product.Name,
                    Product.ProjectFileExtension);

            var projectSaveAsFileChooser = new SaveFileLocationPicker
            {
                DialogHeader = Resources.ShellViewModel_ProjectSaveAs_New_project_location
            };

            projectSaveAsFileChooser.ExtensionFilters.Add(new ExtensionFilter(filter, new[] { "*." + Product.ProjectFileExtension }));

            FeedbackProvider.AttachFeedback(projectSaveAsFileChooser);

            // The picker is pre-filled only when both a directory and a filename are known;
            // otherwise it opens with its own default selection.
            if (!string.IsNullOrEmpty(oldFilename) && !string.IsNullOrEmpty(oldDirectory))
            {
                projectSaveAsFileChooser.SelectedFile = Path.Combine(oldDirectory, oldFilename);
            }

            var res = projectSaveAsFileChooser.ShowDialog(System.Windows.Application.Current.MainWindow);

            // ShowDialog gives a nullable bool, so both false and null count as a cancelled
            // dialog.
            if (res != true)
            {
                return;
            }

            // The busy ticket covers the save and the reopen, and it is disposed on every exit,
            // including the early return after a failed save.
            using (var ticket = BusyManager.Instance.GetTicket(this.GetType(), UserInformation.ProjectSaveAsBusyLockId))
            {
                var copyDocumentTemplates = true;
                bool configuredCopyDocumentTemplates;

                // A missing or unparsable setting keeps the default of copying document templates.
                if (bool.TryParse(ConfigurationManager.AppSettings[CopyDocumentTemplatesSettingKey], out configuredCopyDocumentTemplates))
                {
                    copyDocumentTemplates = configuredCopyDocumentTemplates;
                }

                var projectManager = this.session.ProjectManager;

                // Only local projects that skip template copying are released first, and the
                // release runs on a thread-pool task.
                if (isLocal && !copyDocumentTemplates)
                {
                    await Task.Run(() => this.ReleaseProjectForSaveAs(projectManager));
                }

                var projectReference = projectManager.SaveAsProject(projectCatalog, projectSaveAsFileChooser.SelectedFile, copyDocumentTemplates);

                // A null reference means the save produced no project, so the recent-projects
                // entry and the reopen are skipped.
                if (projectReference == null)
                {
                    return;
                }

                // The saved project's id is added to the recent projects with no expiry.
                UserFileSystemCache.Default.Add(CacheKeys.RecentProjects, Alrinor.Sprout.Model.MetadataProviderExtensions.Id(projectReference), DateTimeOffset.MaxValue);

                // The new project is opened on a background task, and the busy ticket is held
                // until that task completes.
                await Task.Run(() => this.OpenSavedProject(projectManager, projectReference));
            }
        }

        #endregion
    }
}
