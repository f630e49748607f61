using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrinor.Sprout.Windows.Notifications.Legacy;
using Microsoft.Win32;

namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// Toasts of Windows 8 and newer. The Windows Runtime toast notifier is not referenced by this
    /// build, so a toast is drawn by the legacy toast windows; the COM activation server and its
    /// registration are the real ones.
    /// </summary>
    internal static class WindowsRuntimeToastManager
    {
        private static readonly ConcurrentDictionary<Guid, Action<string, Dictionary<string, string>>> Activations =
            new ConcurrentDictionary<Guid, Action<string, Dictionary<string, string>>>();

        public static void Register<T>(Action<string, Dictionary<string, string>> activation) where T : NotificationActivatorCallback
        {
            Activations[typeof(T).GUID] = activation;
            NotificationActivatorCallback.RegisterComType<T>();
        }

        /// <summary>
        /// Lets Windows start the program for a click on a toast that outlived it; the program
        /// then sees "/ToastActivated" as its last argument.
        /// </summary>
        public static void RegisterComServer<T>(string executablePath) where T : NotificationActivatorCallback
        {
            using (var key = Registry.CurrentUser.CreateSubKey(ClassKey<T>() + @"\LocalServer32"))
            {
                key.SetValue(null, $"\"{executablePath}\" /ToastActivated");
            }
        }

        public static void UnregisterComServer<T>() where T : NotificationActivatorCallback
        {
            Registry.CurrentUser.DeleteSubKeyTree(ClassKey<T>(), false);
        }

        public static async Task<ToastResult> ShowAsync(ToastRequest request)
        {
            var result = await LegacyToastManager.Instance.ShowAsync(request);
            if (result == ToastResult.Activated)
            {
                Activate(request.ActivatorId, request.AppId, new Dictionary<string, string>());
            }

            return result;
        }

        internal static void Activate(Guid activatorId, string appUserModelId, Dictionary<string, string> arguments)
        {
            if (Activations.TryGetValue(activatorId, out var activation))
            {
                activation(appUserModelId, arguments);
            }
        }

        private static string ClassKey<T>() => $@"Software\Classes\CLSID\{{{typeof(T).GUID}}}";
    }
}
