using System;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// The COM interface through which Windows hands a clicked toast to its application.
    /// </summary>
    [ComImport]
    [Guid("53E31837-6600-4A81-9395-75CFFE746F94")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INotificationActivationCallback
    {
        void Activate(
            [MarshalAs(UnmanagedType.LPWStr)] string appUserModelId,
            [MarshalAs(UnmanagedType.LPWStr)] string invokedArgs,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] NotificationUserInputData[] data,
            uint dataCount);
    }

    /// <summary>
    /// One input of a toast (a text box or selection) and the value the user gave it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NotificationUserInputData
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Key;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string Value;
    }
}
