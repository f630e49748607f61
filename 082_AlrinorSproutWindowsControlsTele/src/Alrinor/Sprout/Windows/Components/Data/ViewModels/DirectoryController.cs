/*
 * Keeps a bindable list of the entries in one directory and reloads it when the path, the
 * extension filter or the directory's contents change. StartLoadFiles stamps each request with a
 * new Guid in loadRequestId, creates or replaces the FileSystemWatcher for the path and runs
 * LoadFiles on a background task. The task applies its results only if its Guid is still the
 * latest, so later requests win over earlier ones. Results are a ".." entry for the parent, then
 * folders, then files, each sorted with the natural string comparer. Deactivate and Reactivate
 * pause and resume watcher events, and the selection is tracked apart from the list.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using Caliburn.Micro;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Controls.Telerik;

    using NLog;
    using LogManager = NLog.LogManager;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using static System.Guid;

    internal sealed class DirectoryController
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Display name given to the parent-directory entry, which is always placed first in the
        /// loaded list.
        /// </summary>
        public const string ParentDirectoryGridName = "..";

        /// <summary>
        /// Bound list of entries. Full reloads (path, filter, Refresh) clear it first;
        /// watcher-triggered reloads merge into it in place so unchanged items keep their identity.
        /// </summary>
        private readonly BindableCollection<FileSystemItem> fileSystemItems = new BindableCollection<FileSystemItem>();

        /// <summary>
        /// Maps a file extension, as FileInfo.Extension returns it with the leading dot, to an icon
        /// key used by GetIcon.
        /// </summary>
        private readonly Dictionary<string, string> fileIcons;

        private readonly IFileSortingSource fileSortingSource;

        /// <summary>
        /// Serializes the request-id check and the merge in LoadFiles, since several background
        /// loads can finish at the same time.
        /// </summary>
        private readonly object loadSyncRoot = new object();

        private readonly BindableCollection<FileSystemItem> selectedFileSystemItems = new BindableCollection<FileSystemItem>();

        /// <summary>
        /// Guards replacing and creating the watcher in StartLoadFiles.
        /// </summary>
        private readonly object watcherSync = new object();

        private ExtensionFilter fileExtensionFilter;

        /// <summary>
        /// Guid of the most recent load request; a background load compares its own Guid against
        /// this before touching the list.
        /// </summary>
        private Guid loadRequestId;

        private string path;

        private FileSystemItem selectedFile;

        private FileSystemWatcher watcher;

        public DirectoryController(IFileSortingSource fileSortingSource, Dictionary<string, string> fileIcons, bool showHiddenFolders = true)
        {
            this.fileExtensionFilter = ExtensionFilter.AllFilesFilter;

            this.fileSortingSource = fileSortingSource;
            this.fileIcons = fileIcons;

            this.ShowHiddenFolders = showHiddenFolders;
        }

        /// <summary>
        /// The empty handler lets the setters raise PathChanged and SelectedFileChanged without a
        /// null check.
        /// </summary>
        public event EventHandler PathChanged = (sender, e) => { }; // initialize the event with an empty anonymous method!!!

        public event EventHandler SelectedFileChanged = (sender, e) => { }; // initialize the event with an empty anonymous method!!!

        public IList<FileSystemItem> FileSystemItems
        {
            get
            {
                return this.fileSystemItems;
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
                // Plain string equality, so a path that differs only in letter case still counts
                // as a change and triggers a reload.
                if (value == this.path)
                {
                    return;
                }

                this.path = value;

                // The reload clears the list and selection synchronously before PathChanged is
                // raised, so handlers see the new path with an empty list while loading runs in
                // the background.
                this.StartLoadFiles(true);

                this.PathChanged(this, EventArgs.Empty);
            }
        }

        public FileSystemItem SelectedFile
        {
            get
            {
                return this.selectedFile;
            }

            set
            {
                // Reference comparison, so assigning a different but equal item still raises
                // SelectedFileChanged.
                if (ReferenceEquals(this.selectedFile, value))
                {
                    return;
                }

                this.selectedFile = value;

                this.SelectedFileChanged(this, EventArgs.Empty);
            }
        }

        public IList<FileSystemItem> SelectedFileSystemItems
        {
            get
            {
                return this.selectedFileSystemItems;
            }
        }

        public bool ShowHiddenFolders { get; }

        /// <summary>
        /// Resetting the request id makes any load already in flight find a different id and drop
        /// its results, and the watcher stops raising events until Reactivate.
        /// </summary>
        public void Deactivate()
        {
            this.loadRequestId = Empty;
            var localWatcher = this.watcher;
            if (localWatcher != null)
            {
                localWatcher.EnableRaisingEvents = false;
            }
        }

        /// <summary>
        /// Mirrors a grid's selection-changed arguments into selectedFileSystemItems. Entries that
        /// are not FileSystemItem are ignored. Additions are applied before removals, and Add does
        /// not check for duplicates.
        /// </summary>
        public void OnSelectionChanged(ReadOnlyCollection<object> addedItems, ReadOnlyCollection<object> removedItems)
        {
            foreach (var addedItem in addedItems.OfType<FileSystemItem>())
            {
                this.selectedFileSystemItems.Add(addedItem);
            }

            foreach (var removedItem in removedItems.OfType<FileSystemItem>())
            {
                this.selectedFileSystemItems.Remove(removedItem);
            }
        }

        /// <summary>
        /// Turns watcher events back on after Deactivate. It does not start a reload, so changes
        /// made while deactivated show up only on the next event or Refresh.
        /// </summary>
        public void Reactivate()
        {
            try
            {
                var localWatcher = this.watcher;
                if (localWatcher != null)
                {
                    localWatcher.EnableRaisingEvents = true;
                }
            }
            catch (IOException) { } // this might fail if the created file is locked see  https://msdn.microsoft.com/en-us/library/system.io.filesystemwatcher(v=vs.110).aspx#Remarks
            catch (Exception exception)
            {
                Logger.Info(exception, exception.Message);
            }
        }

        public void Refresh()
        {
            this.StartLoadFiles(true);
        }

        /// <summary>
        /// Reference comparison against the current filter; a null filter is replaced by the
        /// all-files filter, and any change clears the list and reloads.
        /// </summary>
        internal void OnFilterExtensionChanged(ExtensionFilter newFilter)
        {
            if (ReferenceEquals(this.fileExtensionFilter, newFilter))
            {
                return;
            }

            if (newFilter == null)
            {
                newFilter = ExtensionFilter.AllFilesFilter;
            }

            this.fileExtensionFilter = newFilter;

            this.StartLoadFiles(true);
        }

        private static string[] GetExtensionsFromMask(string filter)
        {
            return filter.Split(';').Select(p => p.Trim()).ToArray();
        }

        /// <summary>
        /// Passes false for showHiddenFolders, so hidden files are always dropped here;
        /// ShowHiddenFolders affects only folders.
        /// </summary>
        private static IEnumerable<FileInfo> GetFilteredFiles(DirectoryInfo directory, ExtensionFilter filter)
        {
            return filter.FilterFiles(directory).Where(f => !FileSystemFilter.IsFiltered(f, false)).Distinct().ToArray();
        }

        /// <summary>
        /// Folders always get the folder icon. For files the extension picks the icon, e.g.
        /// "report.pdf" looks up ".pdf", and an extension not in the map falls back to the generic
        /// file icon.
        /// </summary>
        private string GetIcon(FileSystemInfo fileInfo)
        {
            if (fileInfo is DirectoryInfo)
            {
                return "Folder_Icon16";
            }

            string icon;

            if (this.fileIcons.TryGetValue(fileInfo.Extension, out icon))
            {
                return icon;
            }

            return "File_Icon16";
        }

        /// <summary>
        /// Background half of a load. Watcher events are off while the directory is read, and the
        /// result is applied under loadSyncRoot only if localRequestId is still the current
        /// request. A superseded load leaves the list alone and does not turn the watcher back on.
        /// </summary>
        private void LoadFiles(Guid localRequestId, string localPath, ExtensionFilter filter)
        {
            if (this.watcher != null)
            {
                this.watcher.EnableRaisingEvents = false;
            }

            var files = this.LoadFiles(localPath, filter);

            lock (this.loadSyncRoot)
            {
                if (this.loadRequestId == localRequestId)
                {
                    if (this.fileSystemItems.Count == 0)
                    {
                        this.fileSystemItems.AddRange(files);
                    }
                    else
                    {
                        // items in the fileSystemItems that are not out of order stay there
                        // added items are inserted in order
                        // removed items are deleted
                        var dict = this.fileSystemItems.ToDictionary(f => f.Key, f => f);
                        // Example: the list holds a, b, c and the new load yields a, c, d. a and c
                        // are removed from dict and stay in the list, d is not in dict so it is
                        // inserted by Key with the natural comparer, and b remains in dict and is
                        // removed below.
                        foreach (var fsItem in files)
                        {
                            if (!dict.Remove(fsItem.Key))
                            {
                                this.fileSystemItems.Insert(fsItem, f => f.Key, NaturalStringComparer.DefaultInstance);
                            }
                        }
                        foreach (var remainingFilesInDictionary in dict.Values)
                        {
                            this.fileSystemItems.Remove(remainingFilesInDictionary);
                        }
                    }

                    // Events are turned back on only after the list matches the disk, so changes
                    // made during enumeration trigger a fresh load instead of being lost.
                    if (this.watcher != null)
                    {
                        try
                        {
                            this.watcher.EnableRaisingEvents = true;
                        }
                        catch (UnauthorizedAccessException) { }
                        catch (IOException) { } // this might fail if the folder has been deleted or is temporarily locked see  https://msdn.microsoft.com/en-us/library/system.io.filesystemwatcher(v=vs.110).aspx#Remarks
                        catch (Exception exception)
                        {
                            Logger.Info(exception, exception.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the entry list for one path. An empty path or a directory that does not exist
        /// yields an empty list. Access and IO errors are caught and return whatever was gathered
        /// before the failure, so the result can be partial, e.g. the parent and folders without
        /// the files.
        /// </summary>
        private IEnumerable<FileSystemItem> LoadFiles(string localPath, ExtensionFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (string.IsNullOrEmpty(localPath))
            {
                return new FileSystemItem[0];
            }

            var result = new List<FileSystemItem>();

            try
            {
                var directory = new DirectoryInfo(localPath);
                if (directory.Exists)
                {
                    // Parent is null at a drive root, so a root gets no ".." entry.
                    if (directory.Parent != null)
                    {
                        result.Add(new FileSystemItem(directory.Parent, fileSortingSource, this.GetIcon(directory.Parent)) { Name = ParentDirectoryGridName });
                    }

                    // Folders are filtered with ShowHiddenFolders and sorted naturally by name, so
                    // "Run2" comes before "Run10".
                    result.AddRange(
                        directory.EnumerateDirectories()
                            .Where(d => !FileSystemFilter.IsFiltered(d, this.ShowHiddenFolders))
                            .OrderBy(d => d.Name, NaturalStringComparer.DefaultInstance)
                            .Select(f => new FileSystemItem(f, fileSortingSource, this.GetIcon(f))));

                    var files = GetFilteredFiles(directory, this.fileExtensionFilter)
                        .OrderBy(d => d.Name, NaturalStringComparer.DefaultInstance)
                        .Select(f => new FileSystemItem(f, fileSortingSource, this.GetIcon(f)));

                    result.AddRange(files);
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
            catch (Exception exception)
            {
                Logger.Info(exception, exception.Message);
            }

            return result;
        }

        /// <summary>
        /// clearDirectory is true for path, filter and Refresh requests, which drop the selection
        /// and list. It is false for watcher events, which keep the list so LoadFiles can merge
        /// into it. The path and filter are copied to locals before the new id is stored, so the
        /// background task works on this snapshot.
        /// </summary>
        private void StartLoadFiles(bool clearDirectory)
        {
            if (clearDirectory)
            {
                this.SelectedFile = null;
                this.selectedFileSystemItems.Clear();
                this.fileSystemItems.Clear();
            }

            var loadId = NewGuid();

            var filterLocal = this.fileExtensionFilter;
            var pathLocal = this.path;
            this.loadRequestId = loadId;

            // An empty path empties the list even for a watcher-triggered call, and LoadFiles then
            // adds nothing.
            if (string.IsNullOrEmpty(this.path))
            {
                this.fileSystemItems.Clear();
                this.selectedFileSystemItems.Clear();
            }

            lock (this.watcherSync)
            {
                // The watcher is kept only while it watches the same path, ignoring letter case;
                // otherwise it is disposed and rebuilt below.
                if (this.watcher != null && !string.Equals(this.watcher.Path, this.path, StringComparison.OrdinalIgnoreCase))
                {
                    this.watcher.Dispose();
                    this.watcher = null;
                }

                if (this.watcher == null && !string.IsNullOrEmpty(this.path))
                {
                    try
                    {
                        // The constructor throws for a directory that does not exist, which the
                        // catch blocks turn into no watcher. A new watcher starts with events off,
                        // and LoadFiles turns them on after its first successful load.
                        this.watcher = new FileSystemWatcher(this.path, "*.*");
                        this.watcher.Changed += this.WatcherChanged;
                        this.watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
                        this.watcher.Created += this.WatcherCreated;
                        this.watcher.Deleted += this.WatcherDeleted;
                        this.watcher.Renamed += this.WatcherRenamed;
                        this.watcher.IncludeSubdirectories = false;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        this.watcher = null;
                    }
                    catch (IOException)
                    {
                        this.watcher = null;
                    }
                    catch (Exception exception)
                    {
                        this.watcher = null;
                        Logger.Info(exception, exception.Message);
                    }
                }
            }

            // The load runs on a thread-pool task, so the merge into the bound collections happens
            // off the calling thread.
            Task.Factory.StartNew(() => this.LoadFiles(loadId, pathLocal, filterLocal));
        }

        /// <summary>
        /// Each change, create, delete and rename event starts a non-clearing reload; in a burst, a
        /// load that is superseded before it finishes drops its results.
        /// </summary>
        private void WatcherChanged(object sender, FileSystemEventArgs e)
        {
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
