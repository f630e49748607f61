using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows.Notifications.Legacy
{
    internal sealed partial class LegacyToastManager
    {
        /// <summary>
        /// Starts the toast thread, which owns every toast window, and the once-a-second check that
        /// closes expired toasts.
        /// </summary>
        private LegacyToastManager()
        {
            activationActions = new ConcurrentDictionary<Guid, Action<string, Dictionary<string, string>>>();
            toastWindows = new List<LegacyToastView>();

            var thread = new Thread(RunToastDispatcher) { IsBackground = true, Name = "Toasts" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            SpinWait.SpinUntil(() => toastDispatcher != null);

            checkLifeTimeTimer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Background, OnCheckLifeTimeTimer, toastDispatcher);

            var application = Application.Current;
            if (application != null)
            {
                application.Dispatcher.Invoke(() => application.Exit += OnApplicationExit);
            }
        }
    }
}
