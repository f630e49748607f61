/*
 * Exposes a sealed, COM-visible class under a fixed GUID with no generated class interface, adding
 * nothing to NotificationActivatorCallback and naming INotificationActivationCallback as its COM
 * source interface.
 */
using Alrinor.Sprout.Windows.Notifications;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.Mvs.Notifications
{
    /// <summary>
    /// 为通知执行 COM 注册
    /// </summary>
    [ComVisible(true)]
    [Guid("D3B552D1-BBB7-40E4-84ED-FA8A122A7777")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(INotificationActivationCallback))]
    public sealed class NotificationActivator : NotificationActivatorCallback
    {
        /// <summary>
        /// COM activation creates instances through a public parameterless constructor, so this one
        /// must stay even though it is empty.
        /// </summary>
        public NotificationActivator()
        {
        }
    }
}
