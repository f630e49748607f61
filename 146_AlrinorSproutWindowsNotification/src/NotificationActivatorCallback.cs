using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// Base of the COM class that Windows creates when a toast is clicked. The application
    /// derives one with its own GUID and registers it through ToastManager.Register.
    /// </summary>
    public abstract class NotificationActivatorCallback : INotificationActivationCallback
    {
        private static int? cookie;

        public void Activate(string appUserModelId, string invokedArgs, NotificationUserInputData[] data, uint dataCount)
        {
            var arguments = (data ?? new NotificationUserInputData[0]).Take((int)dataCount).ToDictionary(d => d.Key, d => d.Value);
            WindowsRuntimeToastManager.Activate(GetType().GUID, appUserModelId, arguments);
        }

        /// <summary>
        /// Makes the class creatable by Windows while this process runs.
        /// </summary>
        internal static void RegisterComType<T>() where T : NotificationActivatorCallback
        {
            if (cookie == null)
            {
                cookie = new RegistrationServices().RegisterTypeForComClients(typeof(T), RegistrationClassContext.LocalServer, RegistrationConnectionType.MultipleUse);
            }
        }

        public static void UnregisterComType()
        {
            if (cookie != null)
            {
                new RegistrationServices().UnregisterTypeForComClients(cookie.Value);
                cookie = null;
            }
        }
    }
}
