namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using global::Caliburn.Micro;
    using global::Alrinor.Sprout.Automation.Contracts;
    using global::Alrinor.Sprout.ComponentModel;
    using global::Alrinor.Sprout.ComponentModel.Contracts;
    using global::Alrinor.Sprout.Dom.Project;
    using global::Alrinor.Sprout.Extensions;
    using global::Alrinor.Sprout.Model;
    using global::Alrinor.Sprout.Operations;
    using global::Alrinor.Sprout.Operations.Contracts;
    using global::Alrinor.Sprout.Persistence.Contracts;
    using global::Alrinor.Sprout.Telemetry.Contracts;
    using global::Alrinor.Sprout.Utility;
    using global::Alrinor.Sprout.Utility.Caching;
    using global::Alrinor.Sprout.Utility.Events;
    using global::Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;
    using global::Alrinor.Sprout.Windows.Components.Contracts;
    using global::Alrinor.Sprout.Windows.Components.Tools;
    using global::Alrinor.Sprout.Windows.ViewModels;
    using global::Alrinor.Sprout.Workspace;
    using global::Alrinor.Sprout.Workspace.Project;
    using global::Alrinor.Sprout.Workspace.Session;
    using global::NLog;
    using global::System;
    using global::System.Linq;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.Composition;
    using global::System.Configuration;
    using global::Alrinor.Sprout.Licensing;
    using global::Alrinor.Sprout.Windows.Reporting;
    using global::System.Diagnostics;
    using global::System.IO;
    using global::System.Reflection;
    using global::System.Runtime;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::System.Windows;
    using global::Telerik.Windows.Controls;

    /// <summary>
    ///     Defines the shell's ViewModel.
    /// </summary>
    public sealed partial class ShellViewModel : Conductor<Screen>.Collection.AllActive, IShell, IPartImportsSatisfiedNotification, IHandle<ProjectEventArgs>, IHandle<LicenseInformationChangedEventArgs>,
                                                 IWeakEventListener<SessionClosingEventArgs>, IShellViewModel, IDragDropHandler
    {
        /// <summary>
        ///     Forces a full garbage collection including the large object heap.
        /// </summary>
        /// <param name="obj">Object to Accept Value</param>
        private void CollectGarbage(object obj)
        {
            // CompactOnce applies only to the next blocking full collection, and the setting
            // resets itself afterwards; it is set right before the call for that reason.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            // Generation 2 with blocking and compacting true gives a full, synchronous collection
            // that also compacts the large object heap.
            GC.Collect(2, GCCollectionMode.Forced, true, true);
            // Finalizers run only after the collection has queued them; the memory they release is
            // reclaimed by a later collection, not this one.
            GC.WaitForPendingFinalizers();
            logger.Info(() => "Forced garbage collection completed.");
        }

        /// <summary>
        ///     Delegate command for F6 pressed
        /// </summary>
        /// <param name="obj">Object to Accept Value</param>
        private void F6Pressed(object obj)
        {
            // With no active project, F6 does nothing and no busy indicator is shown.
            if (!this.HasActiveProject)
            {
                return;
            }

            // Ticket scope.
#if OTHER_DOMAIN_VERSION // BusyManager.Enter and Session.ActiveProject exist in no part
            using (BusyTicket ticket = BusyManager.Instance.Enter(this, Resources.Shell_Status_ReCalculating))
            {
                // Both recalculations run as one composite operation, synchronously, while the
                // busy ticket is held; averaged points come first, ahead of the coordinate
                // geometry applications.
                this.session.ActiveProject.Tag.Synchronous(Operation.Factory.NewCompositeOperation(new ReCalculateAveragedPointsOperation(), new ReCalculateCogoApplicationsOperation()));
            }
#endif
        }

        /// <summary>
        /// Needed to test automation client can successfully load
        /// </summary>
        private void Automation(object a)
        {
#if OTHER_DOMAIN_VERSION // Application has no ServiceLocator() in any part
            var automationClients = Application.Current.ServiceLocator().GetExports<IAutomationClient>();
            foreach (var client in automationClients)
            {
                // Disconnect is repeated until the client reports it is no longer connected; a
                // client that stays connected keeps this loop running.
                while (client.Value.IsConnected())
                {
                    client.Value.Disconnect();
                }
            }
#endif
        }

        /// <summary>
        /// Gets a collection of file paths from the given paths.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns>Collection of file paths found at the given paths.</returns>
#if OTHER_DOMAIN_VERSION // another version's drop handling: FileExtensionHelper exists in no part (the built Drop is ShellViewModel.cs's)
        private IEnumerable<string> GetPathsFromData(IEnumerable<string> files)
        {
            foreach (var path in files)
            {
                // A single path may yield many files, for example when it is a folder; the results
                // are produced lazily as the caller enumerates.
                foreach (var file in FileExtensionHelper.GetFilesFromPath(path))
                {
                    yield return file;
                }
            }
        }
#endif

#if OTHER_DOMAIN_VERSION // another version's drop handling: FileExtensionHelper, OpenBackstageViewAndSetProjectArchiveAsync, ISproutWindowManager.OpenProjectFilesFromPathsAsync exist in no part
        private async Task OpenDroppedFilesAsync(IEnumerable<string> files)
        {
            // Archives take precedence: if any dropped item is a project archive, only archives
            // are opened and the other dropped files are ignored. A null list also falls through
            // to the else branch.
            var projectArchives = files?.Where(FileExtensionHelper.IsSproutArchive).ToList();
            if (projectArchives?.Count > 0)
            {
                foreach (var projectArchive in projectArchives)
                {
                    // Archives are opened one after another, each awaited, so only one backstage
                    // view is handled at a time.
                    await this.OpenBackstageViewAndSetProjectArchiveAsync(projectArchive);
                }
            }
            else
            {
                await this.windowManager.OpenProjectFilesFromPathsAsync(files);
            }
        }
#endif

        /// <summary>
        ///     Save Project As Method Delegate
        /// </summary>
#if OTHER_DOMAIN_VERSION // another version of ProjectSaveAs (built from ShellViewModel.ProjectSaveAs.cs); ISproutWindowManager has no SaveCurrentProjectAsyncAsUsingSaveDialog
        private async void ProjectSaveAs()
        {
            // Ticket scope.
            using (BusyManager.Instance.Enter(this, Resources.Shell_Status_CopyingProject))
            {
                await this.windowManager.SaveCurrentProjectAsyncAsUsingSaveDialog();
            }
        }
#endif

        /// <summary>
        ///     Saves the active project to a location chosen in the location browser.
        /// </summary>
#if OTHER_DOMAIN_VERSION // another version's advanced save: LocationBrowserViewModel.OwnerName/CurrentDownload, ProjectManager.CreateProject/AddToInventory/LocalInventory, TransferProjectData, CopyProjectDirectory exist in no part
        [Conditional("DEBUG")]
        private void ProjectSaveAsAdvanced()
        {
            var activeProject = this.session.ActiveProject;

            if (activeProject == null)
            {
                return;
            }

            var projectManager = this.session.ProjectManager;

            var ownerName = activeProject.ProjectReference.Metadata.Name;

            var projectReference = (IProjectReference) activeProject.ProjectReference;

            bool? saveActionConfirmed;

            using (var lct = new LocationBrowserViewModel() { OwnerName = ownerName })
            {
                saveActionConfirmed = this.windowManager.ShowDialog(lct);

                // Both a cancelled dialog (false) and a closed dialog without a result (null) end
                // here without copying anything.
                if (saveActionConfirmed != true)
                {
                    return;
                }

                // Ticket scope.
                using (BusyManager.Instance.Enter(this, Resources.Shell_Status_CopyingProject))
                {
                    var inventories = lct.Inventories.Where(x => x.IsDestinationDrive).Select(x => x.Inventory).ToList();

                    IProjectReference targetProjectReference;

                    // A non-null namespace on the chosen download location sends the project
                    // through the project manager and a data transfer; otherwise the project
                    // folder is copied on disk and registered in the local inventory.
                    if (lct.CurrentDownload.Namespace != null)
                    {
                        targetProjectReference = projectReference.Clone();
                        targetProjectReference.Metadata.Name = lct.OwnerName;

                        // A new Guid is appended to the download path so that repeated saves of
                        // the same project to one location get distinct storage paths instead of
                        // colliding.
                        targetProjectReference = projectManager.CreateProject(targetProjectReference.Metadata, lct.SelectedNamespace.Namespace, string.Concat(lct.CurrentDownload.Path, "_", Guid.NewGuid().ToString()));

                        foreach (var inventory in inventories)
                        {
                            projectManager.AddToInventory(targetProjectReference, inventory);
                        }

                        bool verifyTransfer;
                        // A missing or unparsable setting leaves verifyTransfer false, so
                        // verification happens only when the setting is literally "true"
                        // (case-insensitive).
                        bool.TryParse(ConfigurationManager.AppSettings["AdvancedSave.VerifyTransfer"], out verifyTransfer);

                        var persistenceProvider = Application.Current.ServiceLocator().GetExport<IPersistenceProvider>().Value;
                        var storageServices = (IStorageServices) persistenceProvider?.GetStorageServices();

                        using (var projectPerspective = targetProjectReference.Open())
                        {
                            var transferredCount = global::Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                                () => this.TransferProjectData(activeProject, projectPerspective, storageServices, verifyTransfer),
                                "Transfer project data",
                                Logger,
                                LogLevel.Info);

                            logger.Info(() => $"Transferred {transferredCount} items.");
                        }

                        // The active catalog is closed only after the target perspective has been
                        // disposed, so the transfer reads from the source while it is still open.
                        this.ActiveCatalog.Close();
                    }
                    else
                    {
                        // The catalog is saved before the directory copy so that pending changes
                        // are on disk and end up in the copy.
                        this.ActiveCatalog.Save();

                        var projectFolderName = FileExtensionHelper.AddExtensionToPath(lct.OwnerName, FileExtensionHelper.ProjectDirectoryExtension);

                        var destinationPath = Path.Combine(lct.CurrentDownload.Path, projectFolderName);

                        targetProjectReference = projectReference.Clone();
                        // The name is taken from the destination path, so it matches the folder
                        // name with the project directory extension removed.
                        targetProjectReference.Metadata.Name = Path.GetFileNameWithoutExtension(destinationPath);
                        targetProjectReference.Uri = new Uri(destinationPath);

                        // The parent of the destination folder may not exist yet; it is created
                        // first so the copy has somewhere to go.
                        FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(destinationPath));

                        global::Alrinor.Sprout.Utility.Diagnostics.ExecuteAndLogTime(
                            () => this.CopyProjectDirectory(activeProject, destinationPath),
                            "Copy project directory",
                            Logger,
                            LogLevel.Info);

                        projectManager.AddToInventory(targetProjectReference, projectManager.LocalInventory);
                    }

                    // The key is written only after the copy or transfer finished without
                    // throwing, so it never points at a project that was not created;
                    // DateTimeOffset.MaxValue keeps the entry from expiring.
                    UserFileSystemCache.Default.Set("AdvancedSave.LastProjectId", targetProjectReference.Id(), DateTimeOffset.MaxValue, null);

                    // Opening the target makes the copy the active project; the source project is
                    // not opened again here.
                    this.session.Open(targetProjectReference);
                }
            }
        }
#endif

        /// <summary>Manages the ribbon bar area.</summary>
        /// <typeparam name="T">The Type of the raibbon tab.</typeparam>
        /// <param name="createGroups">Creates the groups.</param>
        /// <param name="index"> The Zero-Based Index Of The Ribbon Tab.</param>
        /// <param name="areAllAvailableFeaturesNeeded"> If Set To <see langword="true" /> [Are All Available Features Needed].</param>
        /// <param name="requiredFeatures">The required feature definitions.</param>
#if OTHER_DOMAIN_VERSION // another version's ribbon: licenseService, RibbonTabs, CreateRibbonTab, HideEmptyTab, RibbonGroupViewModel.RequiredFeatureDefinitions exist in no part; the built ribbon is ShellViewModel.Ribbon.cs
        private async Task ManageRibbonBarAreaAsync<T>(Func<IEnumerable<RibbonGroupViewModel>> createGroups, int index, bool areAllAvailableFeaturesNeeded, params FeatureDefinition[] requiredFeatures) where T : RibbonTabViewModel, new()
        {
            // When the tab's required features are not licensed, the tab is not created at all.
            // With areAllAvailableFeaturesNeeded false, any one of the features is enough.
            this.RibbonTabsVisibility = this.licenseService.HasFeatures(requiredFeatures, areAllAvailableFeaturesNeeded) ? Visibility.Visible : Visibility.Collapsed;

            if (this.RibbonTabsVisibility == Visibility.Collapsed)
            {
                return;
            }

            var tab = this.CreateRibbonTab<T>();

            // The groups are built on a worker thread and materialized with ToList, so the factory
            // runs exactly once, before the license filtering below.
            var ribbonGroupsList = await Task.Factory.StartNew(() => createGroups().ToList());

            // Each group is kept only if all the features it requires are licensed; a group with
            // no required features passes.
            foreach (var ribbonGroup in ribbonGroupsList.Where(ribbonGroup => this.licenseService.HasFeatures(ribbonGroup.RequiredFeatureDefinitions.ToArray())))
            {
                tab.RibbonGroups.Add(ribbonGroup);
            }

            // A tab left with no groups is dropped unless HideEmptyTab is set.
            if (tab.RibbonGroups.Count == 0 && !this.HideEmptyTab)
            {
                return;
            }

            tab.Visibility = this.licenseService.HasFeatures(tab.RequiredFeatureDefinitions.ToArray())
                                 ? Visibility.Visible
                                 : Visibility.Collapsed;

            // Tabs are filled in concurrently and may be added in any order; Order holds the
            // intended position.
            tab.Order = index;

            this.RibbonTabs.Add(tab);
        }
#endif

        /// <summary> Refreshes the ribbon bar.</summary> 
#if OTHER_DOMAIN_VERSION // another version's ribbon: the Manage*RibbonTabAsync methods exist in no part; the built ribbon is ShellViewModel.Ribbon.cs (RefreshRibbonTabs)
        private void RibbonBarRefresh()
        {
            // Unlike the other tabs, the home tab task has no error logging attached, so a fault
            // while building it is not logged here.
            Task.Run(new Func<Task>(this.ManageHomeRibbonTabAsync));
            Task.Run(new Func<Task>(this.ManageImagingRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageGnssRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageScanningRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageGeomaticsRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageDesignRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageReportRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageGnssCsRibbonTabAsync)).ContinueWithErrorLogging();
            Task.Run(new Func<Task>(this.ManageViewRibbonTabAsync)).ContinueWithErrorLogging();
        }
#endif
    }
}
