/*
 * Tracks application-wide busy state as a singleton: each BusyTicket registers on creation and
 * unregisters on disposal, and the manager is busy while any ticket is held. AddTicket and
 * RemoveTicket update the ticket table and description under syncRoot and queue a BusyState only
 * when busy-ness or the description changes. A background task started in the constructor takes
 * those states in order, arms delayed timers that set or reset the wait cursor, and raises
 * property notifications for IsBusy and Description. Dispose stops that task and drops the queue,
 * after which adding and removing return early.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Extensions;

using NLog;

namespace Alrinor.Sprout.Windows
{
    [Obfuscation(Exclude = true)]
    public sealed class BusyManager : PropertyChangedBase, IDisposable
    {
        /// <summary>
        /// Lazy creation means the background task starts only when Instance is first read.
        /// </summary>
        private static readonly Lazy<BusyManager> InstanceField = new Lazy<BusyManager>(() => new BusyManager());

        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static switch checked by AddTicket, MarkBusyUntilIdle, both UI-thread helpers and once
        /// when the handler task starts; RemoveTicket ignores it.
        /// </summary>
        private static bool isDisabled;

        private readonly CancellationTokenSource cancellationTokenSource;

        private readonly Task handleTask;

        private readonly object syncRoot;

        /// <summary>
        /// Keyed by each ticket's random 64-bit Id; its count alone decides IsBusy.
        /// </summary>
        private readonly Dictionary<ulong, BusyTicket> tickets;

        private Cursor busyCursor;

        /// <summary>
        /// Dispose sets this to null, and AddTicket and RemoveTicket treat that null as the signal
        /// to do nothing.
        /// </summary>
        private BlockingCollection<BusyState> busyStateQueue;

        private string description;

        /// <summary>
        /// Window source of the main window, captured on the UI thread and used by the timer
        /// callbacks to send WM_SETCURSOR.
        /// </summary>
        private System.Windows.Interop.HwndSource hwndSource;

        private BusyManager()
        {
            this.cancellationTokenSource = new CancellationTokenSource();
            this.syncRoot = new object();
            this.tickets = new Dictionary<ulong, BusyTicket>();
            this.busyStateQueue = new BlockingCollection<BusyState>();

            // The loop runs on a pool thread; the token is how Dispose ends it.
            this.handleTask = Task.Factory.StartNew(this.HandleBusyStateChanges, this.cancellationTokenSource.Token);
        }

        public static BusyManager Instance => InstanceField.Value;

        public static bool IsDisabled { get => isDisabled; set => isDisabled = value; }

        public Cursor BusyCursor
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.busyCursor;
                }
            }
        }

        public string Description
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.description ?? string.Empty;
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                lock (this.syncRoot)
                {
                    // Reflects the table at once, before the queued state has been handled by the
                    // background task.
                    return this.tickets.Count > 0;
                }
            }
        }

        public void Dispose()
        {
            // Order matters: the loop is cancelled and awaited before the queue is disposed, so
            // Take is not left blocking on a disposed collection; the cancellation surfaces from
            // Wait as an exception and is swallowed.
            this.cancellationTokenSource.Cancel();

            try
            {
                this.handleTask.Wait();
            }
            catch
            {
                // ignored
            }

            this.busyStateQueue.Dispose();
            this.busyStateQueue = null;
        }

        /// <summary>A ticket of a caller that names no job.</summary>
        public BusyTicket GetTicket(Type caller)
        {
            return new BusyTicket(this, caller, null, null, false);
        }

        public BusyTicket GetTicket(Type caller, string jobId)
        {
            return new BusyTicket(this, caller, jobId, null, false);
        }

        public BusyTicket GetTicket(Type caller, string jobId, string description)
        {
            return new BusyTicket(this, caller, jobId, description, false);
        }

        /// <summary>
        /// The ticket's disposal is queued at ApplicationIdle priority, so the application stays
        /// busy until the dispatcher has worked off all higher-priority work.
        /// </summary>
        public void MarkBusyUntilIdle(Type caller, string jobId)
        {
            if (IsDisabled)
            {
                return;
            }

            if (Application.Current == null)
            {
                return;
            }

            var ticket = this.GetTicket(caller, jobId, true);
            Application.Current.Dispatcher.InvokeAsync(ticket.Dispose, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        internal void AddTicket(BusyTicket busyTicket)
        {
            if (IsDisabled)
            {
                return;
            }

            if (Application.Current == null
                || Application.Current.Dispatcher.HasShutdownStarted
                || this.busyStateQueue == null)
            {
                return;
            }

            lock (this.syncRoot)
            {
                // Adding a ticket whose Id is already present throws.
                if (!this.tickets.TryAdd(busyTicket.Id, busyTicket))
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Busy ticket already exists, Id: {0}, Description: {1}", busyTicket.Id, busyTicket.Description));
                }

                // IsBusy stays null unless this is the first ticket, so the handler arms the
                // wait-cursor timer only on the idle-to-busy transition.
                BusyState newState = default(BusyState);

                if (this.tickets.Count == 1)
                {
                    newState.IsBusy = true;
                }

                // The newest ticket's description replaces the current one even when it is null;
                // for example, a ticket without description added after one with "Saving" sets
                // null, flags a change, and Description then reports an empty string.
                string newDescription = busyTicket.Description;
                if (!string.Equals(this.description, newDescription))
                {
                    newState.DescriptionChanged = true;
                    this.description = newDescription;
                }

                // Nothing is queued for a nested ticket that brings the same description as
                // before.
                if (newState.IsBusy != null || newState.DescriptionChanged)
                {
                    // The window source is refreshed with each queued change, so cursor messages
                    // go to the current main window.
                    this.SetHwndSource();
                    this.busyStateQueue.Add(newState);
                }
            }
        }

        internal void RemoveTicket(BusyTicket busyTicket)
        {
            if (Application.Current == null
                || Application.Current.Dispatcher.HasShutdownStarted
                || this.busyStateQueue == null)
            {
                return;
            }

            lock (this.syncRoot)
            {

                // Removing an unknown Id is only logged, so a repeated removal, or one for a
                // ticket that AddTicket skipped, changes nothing.
                if (!this.tickets.Remove(busyTicket.Id))
                {
                    Logger.Debug("Busy ticket is unknown, Id: {0}", busyTicket.Id);
                }

                // Only the removal of the last ticket queues a state; it always carries IsBusy
                // false and flags the description only if one was shown.
                if (this.tickets.Count == 0)
                {
                    var newState = new BusyState { IsBusy = false };

                    if (!string.IsNullOrEmpty(this.description))
                    {
                        this.description = string.Empty;
                        newState.DescriptionChanged = true;
                    }

                    this.SetHwndSource();
                    this.busyStateQueue.Add(newState);
                }
            }
        }

        [SuppressMessage("ReSharper", "RedundantAnonymousTypePropertyName")]
        private static void BeginOnUIThread(Action action)
        {
            // Both UI-thread helpers do nothing while disabled, so window-source and cursor
            // updates stop as well.
            if (isDisabled)
            {
                return;
            }

            Execute.BeginOnUIThread(action);
        }

        [SuppressMessage("ReSharper", "RedundantAnonymousTypePropertyName")]
        private static void OnUIThreadAsync(Action action)
        {
            if (isDisabled)
            {
                return;
            }

            Execute.OnUIThreadAsync(action);
        }

        private BusyTicket GetTicket(Type caller, string jobId, bool closeByApplicationIdle)
        {
            return new BusyTicket(this, caller, jobId, null, closeByApplicationIdle);
        }

        private void HandleBusyStateChanges()
        {
            // Checked once when the task starts: if the manager is disabled or no application
            // exists then, the loop never runs.
            if (isDisabled)
            {
                return;
            }

            if (Application.Current == null)
            {
                return;
            }

            var dispatcher = Application.Current.Dispatcher;
            Timer waitTimer = null;
            Timer resetCursorTimer = null;

            while (true)
            {
                this.cancellationTokenSource.Token.ThrowIfCancellationRequested();

                // Blocks until a state arrives; when Dispose cancels, Take throws and the
                // exception ends the task.
                BusyState state = this.busyStateQueue.Take(this.cancellationTokenSource.Token);

                try
                {

                    if (state.IsBusy != null)
                    {
                        if (state.IsBusy.Value)
                        {
                            // Stopping a pending reset first keeps a late reset from clearing the
                            // wait cursor armed next.
                            resetCursorTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                            // The wait cursor appears only after 350 ms, so short busy periods
                            // never change it; the callback runs on a pool thread and quits once
                            // shutdown has begun.
                            waitTimer = new Timer(t =>
                                    {
                                        if (Application.Current == null || dispatcher.HasShutdownStarted)
                                        {
                                            return;
                                        }

                                        this.SetCursor(Cursors.Wait);
                                    },
                                    null,
                                    350,
                                    Timeout.Infinite)
                                ;
                        }
                        else
                        {
                            // Cancels a wait cursor not yet shown: busy at 0 ms and idle at 200 ms
                            // means the 350 ms timer never fires and the reset runs at 250 ms.
                            waitTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                            resetCursorTimer = new Timer(t =>
                                    {
                                        if (Application.Current == null || dispatcher.HasShutdownStarted)
                                        {
                                            return;
                                        }

                                        this.ResetCursor();
                                    },
                                    null,
                                    50,
                                    Timeout.Infinite)
                                ;
                        }

                        // Notify that IsBusy has changed
                        this.NotifyOfPropertyChange(() => this.IsBusy);
                    }

                    if (state.DescriptionChanged)
                    {
                        // Notify description has changed
                        this.NotifyOfPropertyChange(() => this.Description);
                    }
                }
                catch (Exception ex)
                {
                    // A failing state is logged and the loop goes on with the next one.
                    Logger.Error(ex, "Could not handle busy state changed");
                }
            }
        }

        [SuppressMessage("ReSharper", "RedundantAnonymousTypePropertyName")]
        private void ResetCursor()
        {
            IntPtr handle;
            // The handle is copied under the lock and the message sent outside it; busyCursor
            // changes first, so BusyCursor already reports the new value while the window handles
            // the synchronous WM_SETCURSOR.
            lock (this.syncRoot)
            {
                this.busyCursor = null;
                handle = this.hwndSource?.Handle ?? IntPtr.Zero;
            }

            if (handle != IntPtr.Zero)
            {
                NativeMethods.SendMessage(handle, NativeMethods.WM_SETCURSOR, IntPtr.Zero, IntPtr.Zero);
            }

            // Clearing the override must happen on the UI thread, hence the asynchronous hop.
            OnUIThreadAsync(() => { Mouse.OverrideCursor = null; });
        }

        [SuppressMessage("ReSharper", "RedundantAnonymousTypePropertyName")]
        private void SetCursor(Cursor cursor)
        {
            IntPtr handle;
            // Mirrors ResetCursor, storing the given cursor instead of null and setting it as the
            // override.
            lock (this.syncRoot)
            {
                this.busyCursor = cursor;
                handle = this.hwndSource?.Handle ?? IntPtr.Zero;
            }

            if (handle != IntPtr.Zero)
            {
                NativeMethods.SendMessage(handle, NativeMethods.WM_SETCURSOR, IntPtr.Zero, IntPtr.Zero);
            }

            OnUIThreadAsync(() => { Mouse.OverrideCursor = cursor; });
        }

        private void SetHwndSource()
        {
            // Posted to the UI thread, where PresentationSource.FromVisual is called; without a
            // main window, or once shutdown has begun, the previous source is kept.
            BeginOnUIThread(() => {
            {
                if (Application.Current != null
                    && !Application.Current.Dispatcher.HasShutdownStarted
                    && Application.Current.MainWindow != null)
                {
                    lock (this.syncRoot)
                    {
                        this.hwndSource = PresentationSource.FromVisual(Application.Current.MainWindow) as System.Windows.Interop.HwndSource;
                    }
                }
            }
        });
        }

        /// <summary>
        /// IsBusy null means busy-ness did not change, true or false give its new value, and
        /// DescriptionChanged tells the handler to raise Description.
        /// </summary>
        private struct BusyState
        {
            public bool DescriptionChanged;

            public bool? IsBusy;
        }
    }
}
