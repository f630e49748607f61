using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows.Components
{
    public sealed class ProjectViewModelsProvider : IWeakEventListener<ProjectActivatedEventArgs>, Alrinor.Sprout.Utility.Events.IWeakEventListener, IWeakEventListener<ProjectRegisteredEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectUpdatedEventArgs>, IWeakEventListener<ProjectDeletedEventArgs>, IWeakEventListener<ServerDefinitionRegisteredEventArgs>, IWeakEventListener<InventoryUnregisteredEventArgs>, IWeakEventListener<ProjectPreDeactivatingEventArgs>, IUserFeedbackResultProvider
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly Lazy<ICameraScreenshotProvider> screenshotProvider;
        private readonly Session session;
        private readonly IShellViewModel shellViewModel;
        private BusyTicket openProjectBusyTicket;
        private Lazy<BindableCollection<ProjectReferenceViewModel>> projectViewModels;
        private ProjectPerspective activeProject;

        private ProjectReferenceViewModel activeProjectViewModel;

        public ProjectViewModelsProvider(IShellViewModel shellViewModel)
        {
            screenshotProvider = ServiceProvider.Current.GetExport<ICameraScreenshotProvider>();
            this.session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
            this.shellViewModel = shellViewModel ?? throw new ArgumentNullException(nameof(shellViewModel));
            session.EventAggregator.Subscribe(this);
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            InitProjects(() => new BindableCollection<ProjectReferenceViewModel>(GetProjectReferenceViewModels(session)));
        }

        public bool IsActiveProjectReadOnly
        {
            get
            {
                var activeProject = activeProjectViewModel;
                return activeProject != null && activeProject.IsProjectReadOnly;
            }
        }

        public BindableCollection<ProjectReferenceViewModel> ProjectViewModels
        {
            get { return projectViewModels.Value; }
        }

        private bool HasActiveProject
        {
            get { return activeProject != null && !activeProject.IsDisposed; }
        }

        public bool CanDeleteProject(IList<ProjectReferenceViewModel> projects)
        {
            if (projects == null || projects.Count == 0)
            {
                return false;
            }

            var validProjects = projects.WhereNotNull().ToList();
            // The active project cannot be deleted; a null activeProjectViewModel never matches
            // because nulls were filtered out.
            if (HasActiveProject && validProjects.Contains(activeProjectViewModel))
            {
                return false;
            }

            if (validProjects.Any(p => p.IsDeletedLocalProject))
            {
                return false;
            }

            return true;
        }

        public bool CanLoadProject(IList<ProjectReferenceViewModel> projects)
        {
            if (openProjectBusyTicket != null)
            {
                return false;
            }

            if (projects == null || projects.Count != 1)
            {
                return false;
            }

            var project = projects.First();
            if (HasActiveProject && project == activeProjectViewModel)
            {
                return false;
            }

            return !project.IsDeletedLocalProject;
        }

        public bool CanPinProject(IList<ProjectReferenceViewModel> projects)
        {
            if (projects == null || projects.Count == 0)
            {
                return false;
            }

            return projects.Where(p => p != null).ToList().Any(p => !p.IsDeletedLocalProject && p.IsPinnable);
        }

        public bool CanUnpinProject(IList<ProjectReferenceViewModel> projects)
        {
            if (projects == null || projects.Count == 0)
            {
                return false;
            }

            return projects.Where(p => p != null).ToList().Any(p => !p.IsDeletedLocalProject && p.IsPinned);
        }

        public bool CanUnregister(IList<ProjectReferenceViewModel> projects)
        {
            if (projects == null || projects.Count == 0)
            {
                return false;
            }

            var availableProject = projects.Where(p => p != null).ToList();
            if (HasActiveProject && availableProject.Contains(activeProjectViewModel))
            {
                return false;
            }

            // Only projects in local storage can be unregistered, and a single non-local project
            // in the selection disables the command.
            return availableProject.All(p => p.Storage.IsLocal());
        }

        public void DeleteProjects(IList<ProjectReferenceViewModel> projects, bool moveToRecycleBin)
        {
            // Throws NullReferenceException for a null list, unlike the Can* methods, which return
            // false for null.
            if (projects.Count == 0)
            {
                return;
            }

            var availableProjects = projects.Where(p => p != null).ToArray();
            string message;
            if (availableProjects.Length == 1)
            {
                message = string.Format(CultureInfo.CurrentCulture,
                                        !availableProjects.Single().Reference.HasProjectFolderStructure()
                                            ? Properties.Resources.
                                                  ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_the_project
                                            : Properties.Resources.
                                                  ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_the_project_and_subfolders,
                                        availableProjects.Single().ProjectName);
            }
            else
            {
                message = string.Format(CultureInfo.CurrentCulture,
                                        !availableProjects.Any(p => p.Reference.HasProjectFolderStructure())
                                            ? Properties.Resources.
                                                  ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_projects
                                            : Properties.Resources.
                                                  ProjectManagerViewModel_DeleteProject_Are_you_sure_you_want_to_delete_projects_and_subfolders,
                                        availableProjects.Length);
            }

            if (TaskDialog.ShowWarning(System.Windows.Application.Current.MainWindow, string.Empty, message,
                                       Properties.Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine
                                       + Properties.Resources.Press_OK_to_continue, null) != TaskDialogResult.Ok)
            {
                return;
            }

            // Checked again after the dialog because the active project can change while the
            // dialog is open; if any selected project became active, nothing is deleted.
            if (CanDeleteProject(projects) && availableProjects.Length != 0)
            {
                using (BusyManager.Instance.GetTicket(typeof(ProjectViewModelsProvider)))
                {
                    foreach (var project in availableProjects)
                    {
                        DeleteProject(project.Reference, moveToRecycleBin);
                    }
                }

                Execute.BeginOnUIThread(() => shellViewModel.UpdateJumpList());
            }
        }

        public UserFeedbackResult GetUserFeedbackResult(object parameters)
        {
            var selectedFiles = parameters as string[];
            if (selectedFiles == null)
            {
                return null;
            }

            // Returns an error result as soon as any selected file is already registered, which
            // reports only the first match.
            var registeredProject = ProjectViewModels.FirstOrDefault(p => selectedFiles.Contains(p.FileName));
            if (registeredProject != null)
            {
                return new UserFeedbackResult(
                    UserFeedbackKind.Error,
                    string.Format(
                        Properties.Resources.RegisterProject_ErrorMessage_ProjectAlreadyRegistered, registeredProject.FileName));
            }

            return null;
        }

        public async Task LoadProjectAsync(IList<ProjectReferenceViewModel> projects)
        {
            if (CanLoadProject(projects))
            {
                // While this ticket is set, CanLoadProject returns false, which blocks a second
                // open until the ProjectActivated handler disposes it and sets it back to null.
                openProjectBusyTicket = BusyManager.Instance.GetTicket(typeof(ProjectViewModelsProvider),
                                                                       Properties.Resources.
                                                                           ProjectManagerViewModel_LoadProject_Loading_project);
                var selectedProject = projects.First();
                var stopwatch = Stopwatch.StartNew();

                await Task.Run(
                    () =>
                    {
                        var totalOpeningTimeStopWatch = Stopwatch.StartNew();
                        // Reads the field once so that the null check and Close act on the same
                        // perspective even if an event handler replaces the field meanwhile.
                        var perspective = activeProject;
                        if (perspective != null)
                        {
                            perspective.Close();
                        }

                        const int RestartTimeInMilliseconds = 180;

                        var projectId = selectedProject.Reference.Id();

                        UserFileSystemCache.Default.Add(Properties.Resources.ShowDatesTemporarily, projectId, DateTimeOffset.MaxValue);

                        // The open runs on a further task whose continuation is not awaited, so
                        // this method returns after the wait below while loading may still be in
                        // progress; the busy ticket is released by the ProjectActivated handler,
                        // or by the continuation when the open fails.
                        Task
                            .Factory
                            .StartNew(() => session.OpenAndActivate(selectedProject.Reference))
                            .ContinueWith(
                            task =>
                            {
                                var openingStopWatch = Stopwatch.StartNew();

                                // A failed OpenAndActivate is logged here, the error notification is
                                // shown and the busy ticket is released on the UI thread, since no
                                // ProjectActivated event follows and the caller does not observe it.
                                if (task.IsFaulted)
                                {
                                    Logger.Error(task.Exception);
                                    Execute.BeginOnUIThread(() =>
                                    {
                                        if (openProjectBusyTicket != null)
                                        {
                                            openProjectBusyTicket.Dispose();
                                            openProjectBusyTicket = null;
                                        }
                                    });
                                    InformationNotificationHelper.ShowErrorMessageNotificationAndLog(
                                        String.Format(Properties.Resources.OpenProjectFailed, selectedProject.ProjectName));
                                    return;
                                }

                                ActivateMenuIfProjectIsSuccessfullyLoaded(task.Result);

                                openingStopWatch.Stop();

                                Execute.BeginOnUIThread(
                                    () =>
                                        TelemetryClient.Instance
                                            .TrackMetric(
                                                Properties.Resources.OpeningProjectTime,
                                                openingStopWatch.ElapsedMilliseconds));
                            });

                        stopwatch.Stop();

                        // Pads the time since the click to at least 180 ms before the backstage
                        // closes; for example 40 ms elapsed gives a 140 ms sleep, while 200 ms
                        // elapsed gives a negative span and no sleep.
                        var timeToWait = TimeSpan.FromMilliseconds(RestartTimeInMilliseconds) - stopwatch.Elapsed;
                        if (timeToWait.Ticks > 0)
                        {
                            Thread.Sleep(timeToWait);
                        }

                        Execute.BeginOnUIThread(CloseBackstage);

                        // Queued at ApplicationIdle so the metric covers the time until the UI has
                        // finished its pending work after the backstage closes.
                        Execute.BeginOnUIThread(() =>
                        {
                            totalOpeningTimeStopWatch.Stop();

                            TelemetryClient.Instance
                                           .TrackMetric(
                                               Properties.Resources.EnableMenuTime,
                                               totalOpeningTimeStopWatch.ElapsedMilliseconds);
                        }, DispatcherPriority.ApplicationIdle);
                    });
            }
        }

        public void PinProject(IList<ProjectReferenceViewModel> projects)
        {
            if (!CanPinProject(projects))
            {
                return;
            }

            using (BusyManager.Instance.GetTicket(typeof(ProjectViewModelsProvider)))
            {
                foreach (var project in projects.Where(p => p != null).ToList().Where(p => !p.IsDeletedLocalProject && p.IsPinnable))
                {
                    project.IsPinned = true;
                }
            }
        }

        public void RegisterProjects()
        {
            var filter = string.Format(
                CultureInfo.CurrentUICulture,
                Properties.Resources.ProjectManagerViewModel_RegisterProjectFilter,
                Product.Name,
                Product.ProjectFileExtension);

            var openFileLocationDialog =
                new OpenFileLocationPicker { FileSystemTreeCustomizer = new FileSystemTreeCustomizer("RegisterProject") };
            openFileLocationDialog.ActionButtonText = Properties.Resources.Register_Project;
            openFileLocationDialog.MultiSelection = true;
            openFileLocationDialog.AddIconForFileType(filter, "/Resources/Images/FileNotSynchronized.png");
            openFileLocationDialog.ExtensionFilters.Add(
                new ExtensionFilter(filter, string.Format("*{0}", Product.ProjectFileExtension)));

            FeedbackProvider.AttachFeedback(openFileLocationDialog);
            bool result = openFileLocationDialog.ShowDialog(System.Windows.Application.Current.MainWindow, this) == true;
            if (!result)
            {
                return;
            }

            // Non-existent paths are dropped; when none remain, the single SelectedFile is used as
            // a fallback, so a dialog that fills only that property still registers one file.
            List<string> projectPaths =
                openFileLocationDialog.SelectedFiles.Where(p => File.Exists(p)).ToList();
            if (projectPaths.Count == 0)
            {
                string projectPath = openFileLocationDialog.SelectedFile;
                if (projectPath == null || !File.Exists(projectPath))
                {
                    return;
                }

                projectPaths.Add(projectPath);
            }

            using (BusyManager.Instance.GetTicket(
                typeof(ProjectViewModelsProvider), Properties.Resources.RegisterProjects_Registering_projects))
            {
                foreach (var path in projectPaths)
                {
                    // Each file is handled on its own so that one unreadable file shows its error
                    // and the loop goes on with the rest.
                    try
                    {
                        var project = Inventory.GetProjectReferenceFromLocalFile(path);
                        if (project == null)
                        {
                            Logger.Error(Properties.Resources.RegisterProject_ErrorMessage_ErrorReadingFromFile, path);

                            TaskDialog.ShowError(
                                string.Format(Properties.Resources.RegisterProject_ErrorMessage_ErrorReadingFromFile, path));
                            continue;
                        }

                        session.ProjectManager.RegisterProject(project, session.DefaultLocalInventory);
                    }
                    catch (Exception exception)
                    {
                        Logger.Error(exception);

                        TaskDialog.ShowError(
                            string.Format(Properties.Resources.RegisterProject_ErrorMessage_ErrorReadingFromFile, path));
                    }
                }
            }
        }

        public void UnpinProject(IList<ProjectReferenceViewModel> projects)
        {
            if (!CanUnpinProject(projects))
            {
                return;
            }

            using (BusyManager.Instance.GetTicket(typeof(ProjectViewModelsProvider)))
            {
                foreach (var project in projects.Where(p => p != null).ToList().Where(p => !p.IsDeletedLocalProject && p.IsPinned))
                {
                    project.IsPinned = false;
                }
            }
        }

        public void Unregister(IList<ProjectReferenceViewModel> projects)
        {
            if (!CanUnregister(projects))
            {
                return;
            }

            using (
                BusyManager.Instance.GetTicket(
                    typeof(ProjectViewModelsProvider),
                    Properties.Resources.ProjectManagerViewModel_UnregisterProject_Unregistering_project))
            {
                var availableProjects = projects.Where(p => p != null).ToList();
                foreach (var project in availableProjects)
                {
                    session.ProjectManager.Unregister(project.Reference);
                }

                // Skips touching the list when it was never built, since reading ProjectViewModels
                // would otherwise build it now from a project list the unregister already changed.
                if (projectViewModels.IsValueCreated)
                {
                    ProjectViewModels.RemoveRange(availableProjects);
                }

                Execute.BeginOnUIThread(() => shellViewModel.UpdateJumpList());
            }
        }

        public async void UpdateActiveProjectScreenshot(bool async)
        {
            if (!HasActiveProject || Execute.HasShutdownStarted)
            {
                return;
            }

            // Reading Value creates the provider on first use, so the export is resolved only when
            // a screenshot is actually taken.
            var screenshotProvider = this.screenshotProvider.Value;
            var screenshotStream = new MemoryStream();
            byte[] screenshotData;

            try
            {
                const int width = 160;
                const int height = 100;

                if (async)
                {
                    await screenshotProvider.TakeOverviewScreenshotAsync(screenshotStream, width, height);
                }
                else
                {
                    screenshotProvider.TakeOverviewScreenshot(screenshotStream, width, height);
                }

                screenshotData = screenshotStream.ToArray();
            }
            finally
            {
                if (screenshotStream != null)
                {
                    screenshotStream.Dispose();
                }
            }

            // An empty capture leaves the stored preview image unchanged instead of replacing it
            // with no data.
            if (screenshotData.Length == 0)
            {
                return;
            }

            // Re-read after the await because the project may have been deactivated while the
            // screenshot was taken; the old local is not reused.
            var activeProject = this.activeProject;
            if (activeProject == null)
            {
                return;
            }

            activeProject.ProjectMetadata.PreviewImage = screenshotData;

            // Copied to a local so the null check and Refresh act on the same instance even if
            // deactivation clears the field between them.
            var proximityProtectedProjectReferenceViewModel = activeProjectViewModel;
            if (proximityProtectedProjectReferenceViewModel != null)
            {
                proximityProtectedProjectReferenceViewModel.Refresh();
            }
        }

        [Browsable(false)]
        internal void InitProjects(Func<BindableCollection<ProjectReferenceViewModel>> getProjectsFunc)
        {
            // Only stores the factory; the list is built on first access to ProjectViewModels,
            // which is why event handlers test IsValueCreated first.
            projectViewModels = new Lazy<BindableCollection<ProjectReferenceViewModel>>(getProjectsFunc);
        }

        void IWeakEventListener<InventoryUnregisteredEventArgs>.Listen(object sender, InventoryUnregisteredEventArgs message)
        {
            // Without a built list there is nothing to refresh, and calling RefreshProjectList
            // would force it to be built.
            if (!projectViewModels.IsValueCreated)
            {
                return;
            }

            RefreshProjectList();
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // Project is disposing, so unset the active project
            if (activeProjectViewModel != null)
            {
                activeProjectViewModel.IsProjectActive = false;
            }

            activeProject = null;
            activeProjectViewModel = null;
        }

        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            // Must run before the ticket is released so that CanLoadProject and CanDeleteProject
            // already see the new active project once loading is no longer blocked.
            SetActiveProject(message.Project);

            if (openProjectBusyTicket != null)
            {
                //busy ticket is always closed from UI thread
                openProjectBusyTicket.Dispose();
                openProjectBusyTicket = null;
            }
            try
            {
                Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                    () => Execute.BeginOnUIThread(() => shellViewModel.UpdateJumpList(), DispatcherPriority.ApplicationIdle),
                    Properties.Resources.KPIActiveProjectSet,
                    Logger,
                    LogLevel.Info);
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }

        void IWeakEventListener<ProjectPreDeactivatingEventArgs>.Listen(object sender, ProjectPreDeactivatingEventArgs message)
        {
            // The point is that a new project is going to be activated, so we still have the old project, which maybe has changed in the meantime.
            UpdateActiveProjectScreenshot(false);
        }

        void IWeakEventListener<ProjectRegisteredEventArgs>.Listen(object sender, ProjectRegisteredEventArgs message)
        {
            // Add project registration only if the list is already initialized.
            if (!projectViewModels.IsValueCreated)
            {
                return;
            }

            var projectReference = message.ProjectReference;
            // If that Project is already included there is no need to add it again.
            var projectReferenceAlreadyInList = ProjectViewModels.All(p => !p.Reference.IsIdentical(projectReference));
            if (projectReferenceAlreadyInList)
            {
                ProjectViewModels.Add(new ProjectReferenceViewModel(projectReference));
            }
        }

        void IWeakEventListener<ProjectUpdatedEventArgs>.Listen(object sender, ProjectUpdatedEventArgs message)
        {
            if (!projectViewModels.IsValueCreated)
            {
                return;
            }

            var projectReference = message.ProjectReference;
            var projectViewModel = ProjectViewModels.Where(p => p.Reference.IsIdentical(projectReference));
            foreach (var project in projectViewModel)
            {
                ((PropertyChangedBase)project).Refresh();
            }
        }

        void IWeakEventListener<ProjectDeletedEventArgs>.Listen(object sender, ProjectDeletedEventArgs message)
        {
            // This notification is useless if there is no projectviewmodel
            if (!projectViewModels.IsValueCreated)
            {
                return;
            }

            // Removes every entry matching the reference, covering any duplicates.
            ProjectViewModels.RemoveWhere(p => p.Reference.IsIdentical(message.ProjectReference));
        }

        void IWeakEventListener<ServerDefinitionRegisteredEventArgs>.Listen(object sender, ServerDefinitionRegisteredEventArgs message)
        {
            if (!projectViewModels.IsValueCreated)
            {
                return;
            }

            RefreshProjectList();
        }

        /// <summary>
        /// Takes object and casts to Session, so a non-Session argument throws
        /// InvalidCastException; the list is ordered newest-modified first.
        /// </summary>
        private static IEnumerable<ProjectReferenceViewModel> GetProjectReferenceViewModels(object s)
        {
            return
                ((Session)s).ProjectManager.GetProjects().
                                             OrderByDescending(p => p.Project.ProjectMetadata.LastModified).
                                             Select(p => new ProjectReferenceViewModel(p.Project));
        }

        private void ActivateMenuIfProjectIsSuccessfullyLoaded(ProjectPerspective project)
        {
            //Set UI elements back to IsEnable = true if opening the project was successfull. If not, stay on background window and provide error notification.
            if (HasActiveProject
#if OTHER_DOMAIN_VERSION
                && activeProject.Catalog.IsAccessPermitted
#endif
                )
            {
                shellViewModel.CloseBackstage();
#if OTHER_DOMAIN_VERSION
                shellViewModel.EnableMenu();
#endif
            }
            else
            {
                InformationNotificationHelper.ShowErrorMessageNotificationAndLog(
                    String.Format(Properties.Resources.OpenProjectFailed, project.ProjectMetadata.Name));
            }
        }

        private void CloseBackstage()
        {
            shellViewModel.CloseBackstage();
        }

        private void DeleteProject(IProjectReference project, bool moveToRecycleBin)
        {
            session.ProjectManager.Delete(project, moveToRecycleBin);
            // The backing list is built here if it was not built yet, so the deleted project is
            // already gone from it and the lookup finds nothing.
            var projectViewModel = ProjectViewModels.FirstOrDefault(p => p.Reference.IsIdentical(project));
            if (projectViewModel == null)
            {
                return;
            }

            ProjectViewModels.Remove(projectViewModel);
        }

        private void RefreshProjectList()
        {
            // The appender batches the Clear and AddRange so that bound views are notified when it
            // is disposed rather than once per item.
            using (var projectList = new BindableCollectionAppender<ProjectReferenceViewModel>(ProjectViewModels))
            {
                projectList.Clear();
                projectList.AddRange(GetProjectReferenceViewModels(session));
            }
        }

        private void SetActiveProject(ProjectPerspective perpective)
        {
            activeProject = perpective;

            // When no entry matches, the previous activeProjectViewModel is kept even though
            // activeProject now points to the new perspective.
            var projectReferenceViewModel = ProjectViewModels.FirstOrDefault(p => ProjectReferenceMetadata.AreEqual(p.Reference, perpective.Catalog.ProjectReference));

            if (projectReferenceViewModel != null)
            {
                projectReferenceViewModel.IsProjectActive = true;
                activeProjectViewModel = projectReferenceViewModel;
            }
        }
    }
}
