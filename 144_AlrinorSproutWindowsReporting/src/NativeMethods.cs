namespace Alrinor.Sprout.Windows.Reporting
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 window-position message data that ReportView's window hook reads.
    /// </summary>
    internal static class NativeMethods
    {
        [Flags]
        internal enum SetWindowPosFlags : uint
        {
            NoActivate = 0x0010
        }

        /// <summary>
        /// The lParam of WM_WINDOWPOSCHANGING.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public SetWindowPosFlags flags;
        }
    }
}
