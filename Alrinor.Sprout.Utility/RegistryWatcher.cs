/*
 * Watches one registry key and its subtree on a background thread and raises an event for each
 * change. Start opens the key and starts the thread, which owns the key and registers for a change
 * notification each time round its loop. Each round it waits on either the stop event or the
 * change event. Stop signals the stop event and joins the thread, which then closes the key.
 * Handlers run on the watcher thread, not on the thread that called Start.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Raises <see cref="RegistryKeyChanged"/> when a registry key or anything below it changes,
    /// through the Win32 registry change notification (Windows only). The key must exist.
    /// </summary>
    public sealed class RegistryWatcher : IDisposable
    {
        private readonly RegistryHive hive;
        private readonly string keyPath;
        /// <summary>
        /// Manual-reset so that once Stop sets it, the watcher thread sees it on every later wait
        /// until Start resets it.
        /// </summary>
        private readonly ManualResetEvent stop = new ManualResetEvent(false);
        /// <summary>
        /// Non-null while a watcher thread is running; Start and Stop use it to ignore repeated
        /// calls.
        /// </summary>
        private Thread thread;

        public RegistryWatcher(RegistryHive hive, string keyPath)
        {
            this.hive = hive;
            this.keyPath = keyPath ?? throw new ArgumentNullException(nameof(keyPath));
        }

        public event EventHandler RegistryKeyChanged;

        /// <summary>
        /// Read at each registration, so a change takes effect after the next notification or at
        /// the next Start.
        /// </summary>
        public RegistryWatcherNotificationFilter NotificationFilter { get; set; } = RegistryWatcherNotificationFilter.RegistryKeyChange;

        public void Start()
        {
            if (this.thread != null)
            {
                return;
            }

            // The registry view matches the process bitness, so a 64-bit process watches the
            // 64-bit view and a 32-bit process the 32-bit view.
            var view = Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32;
            // The key is opened on the caller's thread, so a missing key throws from Start, before
            // any thread exists.
            var key = RegistryKey.OpenBaseKey(this.hive, view).OpenSubKey(this.keyPath)
                ?? throw new InvalidOperationException($"Registry key {this.hive}\\{this.keyPath} does not exist.");
            // Reset is needed before the thread starts: after an earlier Stop the event is still
            // set and would end the new loop at once.
            this.stop.Reset();
            this.thread = new Thread(() => this.Watch(key)) { IsBackground = true, Name = "RegistryWatcher" };
            this.thread.Start();
        }

        public void Stop()
        {
            var current = this.thread;
            if (current == null)
            {
                return;
            }

            // The field is cleared before the thread ends, so a Start during or after this call
            // starts a new thread. Join blocks until Watch returns. Calling Stop from a
            // RegistryKeyChanged handler would make the watcher thread join itself and never
            // return.
            this.thread = null;
            this.stop.Set();
            current.Join();
        }

        public void Dispose()
        {
            this.Stop();
            // The event is disposed after Stop, so the watcher thread is no longer waiting on it.
            this.stop.Dispose();
        }

        private void Watch(RegistryKey key)
        {
            using (key)
            using (var changed = new AutoResetEvent(false))
            {
                while (true)
                {
                    // With asynchronous set, the call returns at once and the change event is
                    // signalled on the next change below the key. It reports one change per call,
                    // which is why the loop registers again each round. Changes made while a
                    // handler runs, before the next registration, are not reported.
                    var result = RegNotifyChangeKeyValue(key.Handle, true, (int)this.NotificationFilter, changed.SafeWaitHandle, true);
                    if (result != 0)
                    {
                        // A nonzero Win32 code is thrown as Win32Exception on the watcher thread,
                        // not to the caller of Start.
                        throw new System.ComponentModel.Win32Exception(result);
                    }

                    // When both events are set, WaitAny returns the lower index, so a stop takes
                    // priority over a pending change.
                    if (WaitHandle.WaitAny(new WaitHandle[] { this.stop, changed }) == 0)
                    {
                        return;
                    }

                    this.RegistryKeyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Returns a Win32 error code, 0 meaning success.
        /// </summary>
        [DllImport("advapi32.dll")]
        private static extern int RegNotifyChangeKeyValue(SafeRegistryHandle key, bool watchSubtree, int notifyFilter, SafeWaitHandle eventHandle, bool asynchronous);
    }
}
