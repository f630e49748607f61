/*
 * Keeps a lazily created, process-wide list of the machine's drives, network drives and portable
 * devices, and announces when it changes. Creating the singleton starts an initial LoadDrives and
 * a WMI media-type query in the background and subscribes to DriveWatcher events. Device arrival,
 * removal and node changes each queue a reload through Execute.BeginOnUIThread, while a removal
 * query disables file watching on that drive. LoadDrives merges the current drive set into the
 * cache under syncRoot and re-enumerates portable devices. On calls after the first, it publishes
 * a DriveChangedEvent listing the added and removed drives.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree.Wpd;
using NLog;
using LogManager = NLog.LogManager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    class DriveCache
    {
        private const int WM_DEVICECHANGE = 0x0219;

        private static readonly Lazy<DriveCache> InstanceField = new(() => new());
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly DriveWatcher driveWatcher;
        private readonly List<DriveInfo> drives = new();
        private readonly List<PortableDeviceWrapper> portableDrives = new();
        /// <summary>
        /// Maps an upper-case drive letter to its WMI MediaType; it stays null until
        /// RefreshMediaTypes succeeds.
        /// </summary>
        private IReadOnlyDictionary<string, uint>? mediaTypes;
        private readonly object syncRoot = new();

        private DriveCache()
        {
            this.driveWatcher = new DriveWatcher();

            Task.Factory.StartNew(() => LoadDrives(true, true));

            Task.Factory.StartNew(RefreshMediaTypes);

            this.EventAggregator = new EventAggregator();
            this.driveWatcher.DeviceArrived += this.DriveWatcherDeviceArrived;
            this.driveWatcher.DeviceRemoved += this.DriveWatcherDeviceRemoved;
            this.driveWatcher.QueryRemove += this.DriveWatcherQueryRemove;
            this.driveWatcher.DeviceNodesChanged += DeviceNodesChanged;
        }

        public static DriveCache Instance => InstanceField.Value;

        public bool DriveListLoaded { get; private set; }

        public IList<DriveInfo> Drives => this.drives;

        public EventAggregator EventAggregator { get; }

        public IList<PortableDeviceWrapper> PortableDevices
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.portableDrives;
                }
            }
        }

        internal Exception? DriveLoadinException { get; private set; }

        /// <summary>
        /// Empty on purpose of its body: calling it through Instance is enough to create the
        /// singleton and start the initial drive load.
        /// </summary>
        public void Ensure()
        {
        }

        private void DeviceNodesChanged(object? sender, DriveWatcher.DriveWatcherEventArgs e)
        {
            Execute.BeginOnUIThread(() => LoadDrives(false, true));
        }

        /// <summary>
        /// Looks up the first character upper-cased, so e:\ looks up E. Returns false with 0 while
        /// media types are not loaded or when the letter is absent.
        /// </summary>
        public bool TryGetMediaType(string driveName, out uint mediaType)
        {
            if (driveName is null)
            {
                throw new ArgumentNullException(nameof(driveName));
            }

            mediaType = 0;
            if (this.mediaTypes is null)
                return false;

            return this.mediaTypes.TryGetValue(driveName.Substring(0, 1).ToUpperInvariant(), out mediaType);
        }

        private void DriveWatcherDeviceArrived(object? sender, DriveWatcher.DriveWatcherEventArgs e)
        {
            e.HookQueryRemove = true;
            Execute.BeginOnUIThread(() => LoadDrives(false, true));
        }

        private void DriveWatcherDeviceRemoved(object? sender, DriveWatcher.DriveWatcherEventArgs e)
        {
            Execute.BeginOnUIThread(() => LoadDrives(false, true));
        }

        /// <summary>
        /// Leaves the removal uncancelled and disables file watching on the drive first; a failure
        /// there is only logged.
        /// </summary>
        private void DriveWatcherQueryRemove(object? sender, DriveWatcher.DriveWatcherEventArgs e)
        {
            e.Cancel = false;
            try
            {
                FileSystemWatcherManager.Instance.DisableWatcher(new DriveInfo(e.Drive));
            }
            catch (Exception ex)
            {
                Logger.Warn(ex);
            }
        }

        /// <summary>
        /// The lock serializes loads. oldDrives starts as a copy of the cache and loses each drive
        /// that is found again, so what remains are the drives that disappeared.
        /// </summary>
        private void LoadDrives(bool firstCall, bool attachWatcher)
        {
            lock (this.syncRoot)
            {
                List<DriveInfo> addedDrives = new();
                List<DriveInfo> oldDrives = new(this.drives);
                try
                {
                    DriveInfo[] drives = DriveInfo.GetDrives();

                    foreach (DriveInfo driveInfo in drives)
                    {
                        // A drive counts as existing only when both name and type match. A letter
                        // reused by a drive of another type is therefore added as new, and the old
                        // entry ends up removed.
                        DriveInfo? existing = this.drives.FirstOrDefault(d => d.Name == driveInfo.Name && d.DriveType == driveInfo.DriveType);
                        if (existing != null)
                        {
                            oldDrives.Remove(existing);
                            continue;
                        }
                        this.drives.Add(driveInfo);
                        addedDrives.Add(driveInfo);
                    }
                }
                catch (Exception ex)
                {
                    // On enumeration failure the error is recorded, the cache is emptied after a
                    // five-second pause and a fresh load is queued. No event is published for this
                    // attempt.
                    this.DriveLoadinException = ex;
                    Logger.Warn(ex);
                    Thread.Sleep(5000);
                    this.drives.Clear();
                    Task.Factory.StartNew(() => LoadDrives(false, true));
                    return;
                }

                // Network drives are matched by prefix, so key Z matches an existing Z:\ entry. An
                // unmatched key is added as a DriveInfo built from the key plus a colon.
                foreach (KeyValuePair<string, NetworkDrives.NetResource> kvp in NetworkDrives.Instance.Drives)
                {
                    DriveInfo? existing = this.drives.FirstOrDefault(d => d.Name.StartsWith(kvp.Key, StringComparison.OrdinalIgnoreCase));
                    if (existing != null)
                    {
                        oldDrives.Remove(existing);
                        continue;
                    }

                    DriveInfo newDriveInfo = new(kvp.Key + ":");

                    this.drives.Add(newDriveInfo);
                    addedDrives.Add(newDriveInfo);
                }

                foreach (DriveInfo oldDrive in oldDrives)
                {
                    this.drives.Remove(oldDrive);
                }

                if (firstCall)
                {
                    // Only on the first load are removable drives that have a root path registered
                    // for removal queries.
                    foreach (DriveInfo driveInfo in this.drives.Where(d => d.DriveType == DriveType.Removable && !string.IsNullOrEmpty(d.RootDirectory?.FullName)))
                    {
                        this.driveWatcher.EnableQueryRemove(driveInfo.RootDirectory.FullName);
                    }
                }

                LoadPortableDevices(firstCall);

                // The first load publishes nothing, so subscribers only receive changes made after
                // the initial list.
                if (!firstCall)
                {
                    this.EventAggregator.Publish(new DriveChangedEvent(addedDrives, oldDrives));
                }

                this.DriveListLoaded = true;
            }
        }

        /// <summary>
        /// Disconnects and drops all previous wrappers, then re-enumerates. A device whose label
        /// equals a drive name is skipped so it is not listed twice, and errors are logged while
        /// whatever was collected so far is kept.
        /// </summary>
        private void LoadPortableDevices(bool firstCall)
        {
            try
            {
                foreach (PortableDeviceWrapper portableDevice in this.portableDrives)
                {
                    portableDevice.Disconnect();
                }

                this.portableDrives.Clear();

                foreach (PortableDeviceWrapper device in PortableDeviceWrapper.GetDevices())
                {
                    if (!string.IsNullOrEmpty(device.Label))
                    {
                        if (this.drives.Any(d => d.Name == device.Label))
                        {
                            // Ignore this portable device because a drive with the same name exists.
                            continue;
                        }
                    }
                    this.portableDrives.Add(device);
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(ex);
            }
        }

        private void RefreshMediaTypes()
        {
            try
            {
                Dictionary<string, uint> mediaTypes = new();
                using (ManagementObjectSearcher searcher = new("root\\CIMV2",
                           "SELECT * FROM Win32_LogicalDisk where DriveType=2"))
                {
                    foreach (ManagementBaseObject queryObj in searcher.Get())
                    {
                        // Each disk is keyed by its upper-case first letter, and a MediaType that
                        // is not a uint is stored as 0.
                        string name = (string)queryObj["Name"];
                        uint value = 0;
                        object mediaType = queryObj["MediaType"];
                        if (mediaType is uint uintValue)
                        {
                            value = uintValue;
                        }
                        mediaTypes.Add(name.Substring(0, 1).ToUpperInvariant(), value);
                    }
                }

                // The field is replaced as a whole only after the query completes, so readers see
                // either null or the full map.
                this.mediaTypes = new ReadOnlyDictionary<string, uint>(mediaTypes);
            }
            catch (Exception ex)
            {
                Logger.Warn(ex);
            }
        }
    }
}
