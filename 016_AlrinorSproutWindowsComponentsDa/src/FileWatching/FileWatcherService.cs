/*
 * Watches the fixed, ready drives found at construction for file and directory creations,
 * deletions and renames, and passes each change to weakly held listeners. A single lazily built
 * instance owns one watcher per drive root. The watchers stay idle until the first Subscribe
 * enables them, and are disabled again when Unsubscribe leaves no stored entry. Every watcher
 * event goes through Publish.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Alrinor.Sprout.Utility.Events;

namespace FileWatching {
    /// <summary>
    /// A singleton that watches the local fixed drives for file system changes and forwards
    /// them to weakly referenced subscribers.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed.")]
    internal class FileWatcherService {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode is thread-safe, so concurrent first reads of Instance
        /// build only one service.
        /// </summary>
        private static readonly Lazy<FileWatcherService> LazyInstance = new Lazy<FileWatcherService>(
            () => new FileWatcherService());
        private readonly object _subscribersLock;
        private readonly object _watchersLock;
        private int _subscriberCount;
        /// <summary>
        /// Dead weak references are skipped in Publish and pruned only in Unsubscribe.
        /// </summary>
        private readonly List<WeakReference> _subscribers = new List<WeakReference>();
        private readonly List<FileSystemWatcher> _watchers = new List<FileSystemWatcher>();

        /// <summary>
        /// Initializes a new instance of the FileWatcherService class.
        /// </summary>
        private FileWatcherService() {
            _subscribersLock = new object();
            _watchersLock = new object();
            foreach (var drive in DriveInfo.GetDrives()) {
                // Removable, network, optical and not-ready drives are skipped, and drives that
                // appear later are never watched.
                if (drive.DriveType != DriveType.Fixed || !drive.IsReady) {
                    continue;
                }
                // The filter limits reports to name changes, so writes to file contents raise
                // nothing.
                var watcher = new FileSystemWatcher(drive.RootDirectory.FullName) {
                    IncludeSubdirectories = true,
                    NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName
                };
                watcher.Created += OnFileCreated;
                watcher.Deleted += OnFileDeleted;
                watcher.Renamed += OnFileRenamed;
                _watchers.Add(watcher);
            }
        }

        public static FileWatcherService Instance {
            get {
                return LazyInstance.Value;
            }
        }

        public void Subscribe(IWeakEventListener<FileSystemEvents.FileChangeArgs> subscriber) {
            if (subscriber == null) {
                return;
            }
            lock (_subscribersLock) {
                _subscribers.Add(new WeakReference(subscriber));
                _subscriberCount = _subscribers.Count;
                // Events are enabled only on the step from zero to one entry. Nested locks always
                // go subscribers first, then watchers, which keeps Subscribe and Unsubscribe from
                // deadlocking.
                if (_subscriberCount == 1) {
                    lock (_watchersLock) {
                        foreach (var watcher in _watchers) {
                            watcher.EnableRaisingEvents = true;
                        }
                    }
                }
            }
        }

        public void Unsubscribe(IWeakEventListener<FileSystemEvents.FileChangeArgs> subscriber) {
            lock (_subscribersLock) {
                // Matches by reference identity, so a subscriber added twice loses both entries,
                // and collected targets are dropped too.
                _subscribers.RemoveAll(reference => {
                    var target = reference.Target;
                    return target == null || ReferenceEquals(target, subscriber);
                });
                _subscriberCount = _subscribers.Count;
                if (_subscriberCount == 0) {
                    lock (_watchersLock) {
                        foreach (var watcher in _watchers) {
                            watcher.EnableRaisingEvents = false;
                        }
                    }
                }
            }
        }

        private void OnFileCreated(object sender, FileSystemEventArgs e) {
            Publish(sender, e);
        }

        private void OnFileDeleted(object sender, FileSystemEventArgs e) {
            Publish(sender, e);
        }

        private void OnFileRenamed(object sender, RenamedEventArgs e) {
            Publish(sender, e);
        }

        /// <summary>
        /// RenamedEventArgs derives from FileSystemEventArgs, so all three kinds of change share
        /// this path.
        /// </summary>
        private void Publish(object sender, FileSystemEventArgs e) {
            var args = new FileSystemEvents.FileChangeArgs(e);
            var listeners = new List<IWeakEventListener<FileSystemEvents.FileChangeArgs>>();
            // Live listeners are copied under the lock and called after it is released, so slow
            // listeners don't block subscription changes.
            lock (_subscribersLock) {
                foreach (var reference in _subscribers) {
                    var listener = reference.Target as IWeakEventListener<FileSystemEvents.FileChangeArgs>;
                    if (listener != null) {
                        listeners.Add(listener);
                    }
                }
            }
            foreach (var listener in listeners) {
                // The listener runs on the watcher's thread-pool thread, not on a UI thread.
                listener.ReceiveWeakEvent(typeof(FileWatcherService), sender, args, null, null);
            }
        }
    }
}
