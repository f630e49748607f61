/*
 * Keeps one FileSystemWatcher per shown directory of the file system tree, reached through the
 * shared Instance. It calls Reload on the directory's view model when a subdirectory is created,
 * deleted or renamed. Watch and StopWatch pair up per directory, and the drive overload of
 * DisableWatcher drops every watcher under one drive root.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Watches the shown directories of the file system tree for added, removed and renamed subdirectories and reloads them.
    /// </summary>
    internal sealed class FileSystemWatcherManager
    {
        public static readonly FileSystemWatcherManager Instance = new FileSystemWatcherManager();

        private readonly Dictionary<DirectoryViewModel, FileSystemWatcher> watchers = new Dictionary<DirectoryViewModel, FileSystemWatcher>();

        public void Watch(DirectoryViewModel directory)
        {
            lock (this.watchers)
            {
                // A second Watch for the same view model does nothing, so one directory never gets
                // two watchers.
                if (this.watchers.ContainsKey(directory))
                {
                    return;
                }

                // Only directory-name changes are reported, so file changes never trigger a
                // reload; the watcher raises its events on thread-pool threads, so Reload is
                // called from there.
                var watcher = new FileSystemWatcher(directory.CompletePath) { NotifyFilter = NotifyFilters.DirectoryName };
                FileSystemEventHandler reload = (s, e) => directory.Reload();
                watcher.Created += reload;
                watcher.Deleted += reload;
                watcher.Renamed += (s, e) => directory.Reload();
                watcher.EnableRaisingEvents = true;
                this.watchers.Add(directory, watcher);
            }
        }

        public void StopWatch(DirectoryViewModel directory)
        {
            lock (this.watchers)
            {
                // Asking to stop a directory that is not watched does nothing.
                if (this.watchers.TryGetValue(directory, out var watcher))
                {
                    watcher.Dispose();
                    this.watchers.Remove(directory);
                }
            }
        }

        public void DisableWatcher(DirectoryViewModel directory)
        {
            StopWatch(directory);
        }

        /// <summary>
        /// Stops watching every directory on the drive, so that no open handle blocks its removal.
        /// </summary>
        public void DisableWatcher(DriveInfo drive)
        {
            lock (this.watchers)
            {
                // ToList copies the matches first, because removing from the dictionary while
                // enumerating its keys would throw; roots are compared without case, so "e:\Data"
                // matches drive "E:\".
                foreach (var directory in this.watchers.Keys.Where(d => string.Equals(Path.GetPathRoot(d.CompletePath), drive.Name, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    this.watchers[directory].Dispose();
                    this.watchers.Remove(directory);
                }
            }
        }
    }
}
