using System;

namespace Alrinor.Sprout.Windows.Notifications
{
    /// <summary>
    /// The Windows version the process runs on.
    /// </summary>
    internal static class OsVersion
    {
        /// <summary>
        /// Windows 8 is NT 6.2; toasts of the Windows Runtime exist from there on.
        /// </summary>
        public static bool IsEightOrNewer =>
            Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
    }
}
