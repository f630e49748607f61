/*
 * Turns the Windows device-change messages sent to a hidden zero-size window into .NET events for
 * drive arrival, removal, query-remove and device-list changes. The constructor creates that
 * window on the application's UI thread and hooks WndProc into it, so every event is raised on
 * that thread. An arrival listener can set HookQueryRemove, and EnableQueryRemove then opens a
 * handle on the drive and registers it for handle notifications. When a query-remove message for
 * that handle arrives, listeners may refuse through Cancel; otherwise the handle is released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    /// <summary>
    /// Tells when a drive arrives, is about to be removed or is removed, and when the device list
    /// changes, from the device-change messages that Windows sends to a hidden window of the
    /// application's UI thread. Without a running application no message arrives.
    /// </summary>
    internal sealed class DriveWatcher
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVNODES_CHANGED = 0x0007;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEQUERYREMOVE = 0x8001;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 2;
        private const int DBT_DEVTYP_HANDLE = 6;
        private const int BROADCAST_QUERY_DENY = 0x424D5144;

        /// <summary>
        /// Keyed by the handle opened in EnableQueryRemove, because a query-remove message names
        /// the handle, not the drive.
        /// </summary>
        private readonly Dictionary<IntPtr, Registration> registrations = new Dictionary<IntPtr, Registration>();
        private HwndSource window;

        public DriveWatcher()
        {
            // Invoke runs synchronously, so window is set when the constructor returns; with no
            // current Application it stays null, no message ever arrives and EnableQueryRemove
            // does nothing.
            Application.Current?.Dispatcher.Invoke(() =>
            {
                this.window = new HwndSource(new HwndSourceParameters("DriveWatcher") { Width = 0, Height = 0, WindowStyle = 0 });
                this.window.AddHook(this.WndProc);
            });
        }

        public event EventHandler<DriveWatcherEventArgs> DeviceArrived;

        public event EventHandler<DriveWatcherEventArgs> DeviceRemoved;

        public event EventHandler<DriveWatcherEventArgs> QueryRemove;

        public event EventHandler<DriveWatcherEventArgs> DeviceNodesChanged;

        /// <summary>
        /// Asks Windows to send a query-remove message before the drive of the given root is ejected.
        /// </summary>
        public void EnableQueryRemove(string rootPath)
        {
            if (this.window == null)
                return;
            string drive = Path.GetPathRoot(rootPath);
            // Windows reports this handle in later query-remove messages, so it stays open until
            // the removal is accepted; if opening fails, the -1 result means nothing is
            // registered.
            IntPtr file = CreateFile(drive, 0, 3, IntPtr.Zero, 3, 0x02000000, IntPtr.Zero);
            if (file == new IntPtr(-1))
                return;
            var filter = new DEV_BROADCAST_HANDLE { dbch_size = Marshal.SizeOf<DEV_BROADCAST_HANDLE>(), dbch_devicetype = DBT_DEVTYP_HANDLE, dbch_handle = file };
            IntPtr notification = RegisterDeviceNotification(this.window.Handle, ref filter, 0);
            // Locked because EnableQueryRemove may be called from any thread while WndProc uses
            // the dictionary on the UI thread; each call opens a new handle, so two calls for one
            // drive give two entries.
            lock (this.registrations)
                this.registrations[file] = new Registration { Drive = drive, Notification = notification };
        }

        /// <summary>
        /// Returning IntPtr.Zero without setting handled leaves the message to default processing;
        /// only a refused query-remove sets handled and returns BROADCAST_QUERY_DENY.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg != WM_DEVICECHANGE)
                return IntPtr.Zero;
            int eventType = wParam.ToInt32();
            // This message is dealt with before lParam is checked or read, and its event carries a
            // null Drive.
            if (eventType == DBT_DEVNODES_CHANGED)
            {
                this.DeviceNodesChanged?.Invoke(this, new DriveWatcherEventArgs(null));
                return IntPtr.Zero;
            }
            if (lParam == IntPtr.Zero)
                return IntPtr.Zero;
            // Offset 4 is the device-type field that follows the size field in both broadcast
            // structures below, so the type is known before the message is copied into either of
            // them.
            int deviceType = Marshal.ReadInt32(lParam, 4);
            if (eventType == DBT_DEVICEARRIVAL && deviceType == DBT_DEVTYP_VOLUME)
            {
                var args = new DriveWatcherEventArgs(DriveFromMask(Marshal.PtrToStructure<DEV_BROADCAST_VOLUME>(lParam).dbcv_unitmask));
                this.DeviceArrived?.Invoke(this, args);
                // The listener's choice is read after the event returns, so the new drive gets its
                // handle and registration at once.
                if (args.HookQueryRemove)
                    this.EnableQueryRemove(args.Drive);
            }
            else if (eventType == DBT_DEVICEREMOVECOMPLETE && deviceType == DBT_DEVTYP_VOLUME)
            {
                this.DeviceRemoved?.Invoke(this, new DriveWatcherEventArgs(DriveFromMask(Marshal.PtrToStructure<DEV_BROADCAST_VOLUME>(lParam).dbcv_unitmask)));
            }
            else if (eventType == DBT_DEVICEQUERYREMOVE && deviceType == DBT_DEVTYP_HANDLE)
            {
                IntPtr file = Marshal.PtrToStructure<DEV_BROADCAST_HANDLE>(lParam).dbch_handle;
                Registration registration;
                lock (this.registrations)
                {
                    // Unknown handles are ignored; the entry is taken out under the lock so that
                    // the listeners run without holding it.
                    if (!this.registrations.TryGetValue(file, out registration))
                        return IntPtr.Zero;
                    this.registrations.Remove(file);
                }
                var args = new DriveWatcherEventArgs(registration.Drive);
                this.QueryRemove?.Invoke(this, args);
                // The open handle would block the eject, so it is closed unless the removal is refused.
                if (args.Cancel)
                {
                    // On a refusal the entry goes back, so the handle stays open and a later
                    // query-remove for the drive is still answered.
                    lock (this.registrations)
                        this.registrations[file] = registration;
                    handled = true;
                    return new IntPtr(BROADCAST_QUERY_DENY);
                }
                UnregisterDeviceNotification(registration.Notification);
                CloseHandle(file);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns the root of the lowest drive letter in the mask: a mask of 0x10 has only bit 4
        /// set and gives "E:\". A mask with none of the low 26 bits set gives null.
        /// </summary>
        private static string DriveFromMask(int unitMask)
        {
            for (int i = 0; i < 26; i++)
            {
                if ((unitMask & (1 << i)) != 0)
                    return (char)('A' + i) + ":\\";
            }
            return null;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateFile(string fileName, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, ref DEV_BROADCAST_HANDLE filter, int flags);

        [DllImport("user32.dll")]
        private static extern bool UnregisterDeviceNotification(IntPtr notification);

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_VOLUME
        {
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            public int dbcv_unitmask;
            public short dbcv_flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_HANDLE
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
            public IntPtr dbch_handle;
            public IntPtr dbch_hdevnotify;
            public Guid dbch_eventguid;
            public int dbch_nameoffset;
            public byte dbch_data;
        }

        private sealed class Registration
        {
            public string Drive;
            public IntPtr Notification;
        }

        /// <summary>
        /// The drive (for example "E:\") that a device message is about; none for a device list change.
        /// </summary>
        public sealed class DriveWatcherEventArgs : EventArgs
        {
            public DriveWatcherEventArgs(string drive)
            {
                this.Drive = drive;
            }

            public string Drive { get; }

            /// <summary>
            /// Set by an arrival listener to have a query-remove message sent before this drive is ejected.
            /// </summary>
            public bool HookQueryRemove { get; set; }

            /// <summary>
            /// Set by a query-remove listener to refuse the removal.
            /// </summary>
            public bool Cancel { get; set; }
        }
    }
}
