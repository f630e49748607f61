/*
 * Declares a P/Invoke binding to user32 SendMessage for sending Win32 window messages, plus the
 * WM_SETCURSOR message identifier.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows
{
	internal static class NativeMethods
	{
		internal const int WM_SETCURSOR = 0x0020;

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);
	}
}
