/*
 * Keeps a bindable list of view models for one directory's subfolders and files in step with the
 * disk. Setting Path or FileExtension starts a background load, and each load is tagged with a
 * Guid stored in loadRequestId. LoadFiles merges results only while that Guid is still current, so
 * a newer request makes older results drop out. A non-recursive FileSystemWatcher on the directory
 * triggers reloads that keep the current items. In include-subdirectories mode a cancellable
 * background task instead walks the whole tree, adding files tagged with their relative folder.
 * Deactivate and Reactivate pause and resume the watcher.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Threading;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Windows.Components.Tools;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.UserControls;
    using NLog;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Extensions;

    internal sealed class CurrentDirectoryController
    {
        /// <summary>
        /// Display name of the entry that points to the parent folder; LoadFiles puts it first when
        /// folders are listed and the parent exists.
        /// </summary>
        public const string ParentDirectoryGridName = "..";

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly BindableCollection<FileSystemItemViewModel> fileSystemItems;
        private readonly IImporterSource importerSource;
        /// <summary>
        /// Held while a finished load checks loadRequestId and merges into fileSystemItems, so
        /// concurrent background loads never interleave their changes.
        /// </summary>
        private readonly object loadSyncRoot;
        private readonly BindableCollection<FileSystemItemViewModel> selectedFileSystemItems;
        private readonly IFileSortingSource sortingSource;
        /// <summary>
        /// Guards replacing and disabling the watcher in StartLoadFiles and StartAddSubdirectories.
        /// </summary>
        private readonly object watcherSync;
        private FileExtensionViewModel fileExtension;
        private bool isInIncludeSubdirectoyMode;
        /// <summary>
        /// Id of the only load whose results may still be merged; Guid.Empty means every load in
        /// flight is discarded.
        /// </summary>
        private Guid loadRequestId;
        private string path;
        private FileSystemItemViewModel selectedFile;
        /// <summary>
        /// Created for each subdirectory walk; CancelLoadSubdirectories cancels it and clears the
        /// field.
        /// </summary>
        private CancellationTokenSource subDirectoryLoadingCancellationTokenSource;
        private FileSystemWatcher watcher;

        public CurrentDirectoryController(IImporterSource importerSource, IFileSortingSource sortingSource, bool showHiddenFolders = true)
        {
            this.importerSource = importerSource;
            this.sortingSource = sortingSource;
            this.ShowHiddenFolders = showHiddenFolders;
            this.fileSystemItems = new BindableCollection<FileSystemItemViewModel>() {IsDeferred = false, IsLazy = false};
            this.loadSyncRoot = new object();

            this.selectedFileSystemItems = new BindableCollection<FileSystemItemViewModel>() {IsDeferred = false, IsLazy = false};

            this.watcherSync = new object();
        }

        /// <summary>
        /// Initialised with an empty handler, so raising these events never meets null; LoadFiles
        /// relies on this for FileSystemsItemsLoaded.
        /// </summary>
        public event EventHandler<FileSystemsItemsLoadedEventArgs> FileSystemsItemsLoaded = delegate { };

        public event EventHandler IsInIncludeSubdirectoyModeChanged = delegate { };

        public event EventHandler SelectedFileChanged = delegate { };

        #region Public Properties
        public FileExtensionViewModel FileExtension
        {
            get
            {
                return this.fileExtension;
            }

            set
            {
                // Same instance means no reload; otherwise the tree walk restarts in subdirectory
                // mode, or a normal load clears and reloads.
                if (this.fileExtension == value)
                {
                    return;
                }

                this.fileExtension = value;

                if (this.isInIncludeSubdirectoyMode)
                {
                    this.StartAddSubdirectories();
                }
                else
                {
                    this.StartLoadFiles(true);
                }
            }
        }

        public IList<FileSystemItemViewModel> FileSystemItems
        {
            get
            {
                return this.fileSystemItems;
            }
        }

        public bool IsInIncludeSubdirectoyMode
        {
            get
            {
                return this.isInIncludeSubdirectoyMode;
            }

            set
            {
                if (this.isInIncludeSubdirectoyMode == value)
                {
                    return;
                }

                this.isInIncludeSubdirectoyMode = value;
                this.IsInIncludeSubdirectoyModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }

            set
            {
                // Compared with ordinal case-sensitive equality, so a case-only change reloads the
                // items, while the watcher compare below ignores case and keeps the old watcher.
                if (value == this.path)
                {
                    return;
                }

                this.path = value;

                // StartLoadFiles also leaves include-subdirectories mode and clears the selection.
                this.StartLoadFiles(true);
            }
        }

        public FileSystemItemViewModel SelectedFile
        {
            get
            {
                return this.selectedFile;
            }

            set
            {
                if (this.selectedFile == value)
                {
                    return;
                }

                this.selectedFile = value;
                this.SelectedFileChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ShowHiddenFolders { get; }

        public IList<FileSystemItemViewModel> SelectedFileSystemItems
        {
            get
            {
                return this.selectedFileSystemItems;
            }
        }

        #endregion

        public void Deactivate()
        {
            // Makes any load still in flight discard its results instead of merging them.
            this.loadRequestId = Guid.Empty;

            FileSystemWatcher watcherLocal = this.watcher;
            if (watcherLocal != null)
            {
                watcherLocal.EnableRaisingEvents = false;
            }

            // Passing true also turns include-subdirectories mode off, raising its changed event.
            this.CancelLoadSubdirectories(true);
        }

        public void OnSelectionChanged(IEnumerable<object> selectedItems)
        {
            // Replaces the whole selection; items that are not FileSystemItemViewModel are
            // dropped.
            this.selectedFileSystemItems.Clear();
            this.selectedFileSystemItems.AddRange(selectedItems.OfType<FileSystemItemViewModel>());
        }

        public void Reactivate()
        {
            // Re-enabling a watcher whose directory has since vanished throws an IOException,
            // which is ignored here; other errors are only logged.
            try
            {
                FileSystemWatcher watcherLocal = this.watcher;
                if (watcherLocal != null)
                {
                    watcherLocal.EnableRaisingEvents = true;
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                CurrentDirectoryController.Logger.Info(e, e.Message);
            }
        }

        public void Refresh()
        {
            if (this.isInIncludeSubdirectoyMode)
            {
                // StopAddSubdirectories starts a normal load, but StartAddSubdirectories then
                // resets loadRequestId to Guid.Empty, so that load's results are discarded.
                this.StopAddSubdirectories();
                this.StartAddSubdirectories();
            }
            else
            {
                this.StartLoadFiles(true);
            }
        }

        public void StartAddSubdirectories()
        {
            // Set before cancelling; the false argument below keeps the mode on while the previous
            // walk is cancelled.
            this.IsInIncludeSubdirectoyMode = true;

            this.CancelLoadSubdirectories(false);

            lock (this.watcherSync)
            {
                if (this.watcher != null)
                {
                    // The watcher covers only the top folder, so it stays off during the walk and
                    // no change event can start a normal load.
                    this.watcher.EnableRaisingEvents = false;
                }
            }

            // Guid.Empty until the background task picks a fresh id, so a normal load still
            // running cannot merge into the cleared list.
            this.loadRequestId = Guid.Empty;
            this.fileSystemItems.Clear();

            // Disposed in the finally of AddFilesFromSubDirectory once the whole walk ends,
            // normally or by exception.
            var bm = BusyManager.Instance.GetTicket(typeof(CurrentDirectoryController), "CurrentDirectoryController", Properties.Resources.CurrentDirectoryController_Processing_subdirectories);

            this.subDirectoryLoadingCancellationTokenSource = new CancellationTokenSource();
            var token = this.subDirectoryLoadingCancellationTokenSource.Token;

            Task.Factory.StartNew(() =>
                {
                    // The token is taken when the task is queued; the extension is read when the
                    // task runs.
                    this.AddFilesFromSubDirectory(bm, token, this.fileExtension);
                });
        }

        /// <summary>
        /// Cancels the walk, leaves the mode and reloads just the current folder with a clear.
        /// </summary>
        public void StopAddSubdirectories()
        {
            this.CancelLoadSubdirectories(true);
            this.StartLoadFiles(true);
        }

        private void AddFilesFromSubDirectory(BusyTicket bm, CancellationToken token, FileExtensionViewModel localFileExtension)
        {
            try
            {
                // Chosen on the worker thread; a later StartLoadFiles overwrites the field, so the
                // rest of this walk's merges are then dropped.
                var loadId = Guid.NewGuid();
                this.loadRequestId = loadId;

                // Starts at the current folder with an empty relative name, so its own files carry
                // no folder prefix.
                this.AddFilesFromSubDirectory(loadId, token, new DirectoryInfo(this.path), localFileExtension, string.Empty);
            }
            finally
            {
                bm?.Dispose();
            }
        }

        /// <summary>
        /// Depth-first: this folder's files are merged first, then each unfiltered child folder is
        /// walked. Cancellation is checked only on entering a folder, so a folder already being
        /// read finishes.
        /// </summary>
        private void AddFilesFromSubDirectory(Guid loadId, CancellationToken token, DirectoryInfo directory, FileExtensionViewModel localFileExtension, string subDirectoryName)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }
            if (!directory.Exists)
            {
                return;
            }
            try
            {
                // False means no folder rows and no pruning, so each folder's files add to what
                // earlier folders merged.
                this.LoadFiles(loadId, directory.FullName, localFileExtension, false, subDirectoryName);
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                CurrentDirectoryController.Logger.Info(e, e.Message);
            }
            try
            {
                var subDirectories = directory.GetDirectories();

                for (int i = 0; i < subDirectories.Length; i++)
                {
                    var subDirectory = subDirectories[i];

                    // Hidden or filtered folders are skipped together with their whole subtree.
                    if (FileSystemFilter.IsFiltered(subDirectory, this.ShowHiddenFolders))
                    {
                        continue;
                    }

                    // Builds the relative name: under the root, child "A" gives "A"; inside "A",
                    // child "B" gives "A" + separator + "B".
                    this.AddFilesFromSubDirectory(loadId, token, subDirectory, this.fileExtension, (string.IsNullOrEmpty(subDirectoryName) ? string.Empty : (subDirectoryName + System.IO.Path.DirectorySeparatorChar)) + subDirectory.Name);
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                CurrentDirectoryController.Logger.Info(e, e.Message);
            }
        }

        private void CancelLoadSubdirectories(bool setisInIncludeSubdirectoyModeToFalse)
        {
            var cts = this.subDirectoryLoadingCancellationTokenSource;

            if (cts != null)
            {
                cts.Cancel();
                // Cleared so a later call does not cancel the same source again.
                this.subDirectoryLoadingCancellationTokenSource = null;
            }
            if (setisInIncludeSubdirectoyModeToFalse)
            {
                this.IsInIncludeSubdirectoyMode = false;
            }
        }

        private void LoadFiles(Guid localRequestId, string localPath, FileExtensionViewModel localExtension, bool addSubdirectoryAsItem, string subDirectoryName)
        {
            // Paused while the folder is read; it is turned back on below only when this load's
            // results are merged.
            if (this.watcher != null)
            {
                this.watcher.EnableRaisingEvents = false;
            }

            var fileSystems = this.LoadFiles(localPath, localExtension, addSubdirectoryAsItem, subDirectoryName);

            // Raised before the request id is checked, so a load that is later discarded still
            // reports its items to listeners.
            if (localExtension.IsAllRawDataFilter)
            {
                this.FileSystemsItemsLoaded(
                    this,
                    new FileSystemsItemsLoadedEventArgs(fileSystems));
            }

            var lockTaken = false;
            try
            {
                Monitor.Enter(this.loadSyncRoot, ref lockTaken);

                // A newer request, Deactivate or the start of a walk changed the id, so these
                // results are stale and left unmerged.
                if (this.loadRequestId != localRequestId)
                {
                    return;
                }

                // An empty list takes the new items as they are, already sorted by LoadFiles.
                if (this.fileSystemItems.Count == 0)
                {
                    this.fileSystemItems.AddRange(fileSystems);
                }
                else
                {
                    // Keyed by Key; two current items sharing a Key make ToDictionary throw.
                    var keyToFileSystemItems = this.fileSystemItems.ToDictionary(f => f.Key, f => f);

                    foreach (var fileSystem in fileSystems)
                    {
                        // An item already shown is kept as it is; any key left in the dictionary
                        // afterwards belongs to an item missing from the new listing.
                        if (keyToFileSystemItems.Remove(fileSystem.Key))
                        {
                            continue;
                        }

                        // Inserted at its natural-order position by name, so "file2" lands before
                        // "file10".
                        this.fileSystemItems.Insert(fileSystem, f => f.Name, NaturalStringComparer.DefaultInstance);
                    }

                    // Only a whole-folder load prunes; a walk load lists only one folder, and
                    // pruning would remove files merged from other folders.
                    if (addSubdirectoryAsItem)
                    {
                        foreach (var keyToFileSystemItem in keyToFileSystemItems.Values)
                        {
                            this.fileSystemItems.Remove(keyToFileSystemItem);
                        }
                    }
                }

                if (this.watcher == null)
                {
                    return;
                }

                try
                {
                    // Enabled here for the first time after StartLoadFiles creates a watcher, so
                    // events start only after the first merge.
                    this.watcher.EnableRaisingEvents = true;
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
                catch (Exception e)
                {
                    CurrentDirectoryController.Logger.Info(e, e.Message);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.loadSyncRoot);
                }
            }
        }

        /// <summary>
        /// Returns a fresh list: the ".." row, then sorted folders, then sorted matching files. A
        /// failure part way keeps what was already added, and a missing folder gives an empty list.
        /// </summary>
        private IList<FileSystemItemViewModel> LoadFiles(string localPath, FileExtensionViewModel localExtension, bool showDirectoryFolders, string subDirectoryName)
        {
            var list = new List<FileSystemItemViewModel>();

            try
            {
                var di = new DirectoryInfo(localPath);

                if (!di.Exists)
                {
                    return list;
                }

                // Folder rows appear only in normal mode; the tree walk lists files alone.
                if (showDirectoryFolders)
                {
                    if (di.Parent != null && di.Parent.Exists)
                    {
                        list.Add(new DirectoryViewModel(di.Parent, CurrentDirectoryController.ParentDirectoryGridName, this.sortingSource));
                    }

                    list.AddRange(
                        di.GetDirectories()
						            .Where(d => !FileSystemFilter.IsFiltered(d, this.ShowHiddenFolders))
                                    .OrderBy(d => d.Name, NaturalStringComparer.DefaultInstance)
                                    .Select(d => new DirectoryViewModel(d, this.sortingSource)));
                }

                // With the all-files filter every file gets the shared AllFilesImporter; a null
                // importerSource or any other filter passes null.
                var overridingImporter = localExtension.IsAllFilesFilter ? this.importerSource?.AllFilesImporter : null;
                list.AddRange(
                    di.GetFiles()
                      .Where(fi => localExtension.IsMatch(fi.Name))
                      .Where(f => !FileSystemFilter.IsFiltered(f, this.ShowHiddenFolders))
                      .OrderBy(f => f.Name, NaturalStringComparer.DefaultInstance)
                      .Select(f => new FileViewModel(f, overridingImporter, subDirectoryName, this.importerSource, this.sortingSource)));
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                CurrentDirectoryController.Logger.Info(e, e.Message);
            }

            return list;
        }

        private void StartLoadFiles(bool clearDirectory)
        {
            // Any load leaves include-subdirectories mode, so the tree walk stops.
            this.CancelLoadSubdirectories(true);

            if (clearDirectory)
            {
                // Assigned through the property so SelectedFileChanged is raised.
                SelectedFile = null;

                this.selectedFileSystemItems.Clear();

                this.fileSystemItems.Clear();
            }

            var loadId = Guid.NewGuid();
            // Copied before the task is queued, so later changes to the fields cannot alter this
            // load.
            var extensionLocal = this.fileExtension;
            var pathLocal = this.path;
            this.loadRequestId = loadId;

            // The id is already replaced, so with no path any load still running is discarded and
            // the lists end empty.
            if (string.IsNullOrEmpty(this.path))
            {
                this.fileSystemItems.Clear();
                this.selectedFileSystemItems.Clear();
                return;
            }

            var lockTaken = false;

            try
            {
                Monitor.Enter(this.watcherSync, ref lockTaken);

                // The watcher is rebuilt only when the folder differs ignoring case; otherwise the
                // existing one is reused.
                if (this.watcher == null || !this.watcher.Path.Equals(this.path, StringComparison.OrdinalIgnoreCase))
                {
                    if (this.watcher != null)
                    {
                        this.watcher.Dispose();
                        this.watcher = null;
                    }

                    if (!string.IsNullOrEmpty(this.path))
                    {
                        try
                        {
                            // Watches every name in the top folder only, for name changes and
                            // writes; a folder that cannot be watched leaves the watcher null and
                            // loading goes on.
                            this.watcher = new FileSystemWatcher(this.path, FileExtensionViewModel.AllFilesFilterPattern);

                            this.watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
                            this.watcher.Created += this.WatcherCreated;
                            this.watcher.Deleted += this.WatcherDeleted;
                            this.watcher.Renamed += this.WatcherRenamed;
                            this.watcher.IncludeSubdirectories = false;
                            this.watcher.Changed += this.WatcherChanged;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            this.watcher = null;
                        }
                        catch (IOException)
                        {
                            this.watcher = null;
                        }
                        catch (Exception e)
                        {
                            CurrentDirectoryController.Logger.Info(e, e.Message);
                            this.watcher = null;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this.watcherSync);
                }
            }
            // Runs on a pool thread; the merge happens in LoadFiles under loadSyncRoot.
            Task.Factory.StartNew(() =>
                                  {
                                      this.LoadFiles(loadId, pathLocal, extensionLocal, true, null);
                                  });
        }

        private void WatcherChanged(object sender, FileSystemEventArgs e)
        {
            // Every watcher event starts a full reload without clearing; in a burst of events,
            // only the last load started is merged.
            this.StartLoadFiles(false);
        }

        private void WatcherCreated(object sender, FileSystemEventArgs e)
        {
            this.StartLoadFiles(false);
        }

        private void WatcherDeleted(object sender, FileSystemEventArgs e)
        {
            this.StartLoadFiles(false);
        }

        private void WatcherRenamed(object sender, RenamedEventArgs e)
        {
            this.StartLoadFiles(false);
        }
    }
}
