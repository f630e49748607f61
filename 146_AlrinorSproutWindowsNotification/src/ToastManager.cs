/*
 * Routes toast notification calls either to the legacy manager or to the Windows Runtime manager,
 * and nothing else is stored beyond a shared force flag. The choice is re-evaluated on every call
 * from that flag and the OS version check. The COM and activation registration methods do nothing
 * on the legacy path, so only the Windows Runtime path receives callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using Alrinor.Sprout.Windows.Notifications.Legacy;

namespace Alrinor.Sprout.Windows.Notifications
{
    public abstract class ToastManager
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static bool forceLegacyToastManager = false;
        internal static ToastManager Instance = null;

        public static bool IsApplicationToastActivated()
        {
            var args = Environment.GetCommandLineArgs();
            // The first element from GetCommandLineArgs is the program name, so the array is never
            // empty, and only an exact final argument matches.
            return args.Last() == "/ToastActivated";
        }

        /// <summary>
        /// The flag is static and read on every call, so setting it changes the routing of all
        /// later calls.
        /// </summary>
        public static bool ForceLegacyToastManager
        {
            get { return forceLegacyToastManager; }
            set { forceLegacyToastManager = value; }
        }

        private static bool UseLegacyToastManager
        {
            get
            {
                // Return true if we're asked to
                if (ForceLegacyToastManager)
                {
                    // Return true
                    return true;
                }

                // Return true for windows versions older than 8, false otherwise
                return !OsVersion.IsEightOrNewer;
            }
        }

        public static void Register<T>(Action<string, Dictionary<string, string>> activation) where T : NotificationActivatorCallback
        {
            // On the legacy path the activation callback is dropped, not stored.
            if(UseLegacyToastManager)
            {
                return;
            }

            WindowsRuntimeToastManager.Register<T>(activation);
        }

        public static void RegisterComServer<T>(string executablePath) where T : NotificationActivatorCallback
        {
            if(UseLegacyToastManager)
            {
                return;
            }

            WindowsRuntimeToastManager.RegisterComServer<T>(executablePath);
        }

        /// <summary>
        /// Both branches return the chosen manager's result unchanged, after logging which path was
        /// taken.
        /// </summary>
        public static async Task<ToastResult> ShowAsync(ToastRequest request)
        {
            if(UseLegacyToastManager)
            {
                Logger.Debug("Using LegacyToastManager (win7)");
                return await LegacyToastManager.Instance.ShowAsync(request);
            }

            Logger.Debug("Using WindowsRuntimeToastManager");
            return await WindowsRuntimeToastManager.ShowAsync(request);
        }

        public static void UnregisterComServer<T>() where T : NotificationActivatorCallback
        {
            if(UseLegacyToastManager)
            {
                return;
            }

            WindowsRuntimeToastManager.UnregisterComServer<T>();
        }
    }
}
