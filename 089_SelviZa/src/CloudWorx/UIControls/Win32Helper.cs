/*
 * Removes the last two entries of a window's system menu so the window can no longer be closed
 * from it, then redraws the menu bar. It also declares user32 imports for peeking at, translating
 * and dispatching window messages, with the MSG and POINTAPI structs and the remove option those
 * calls take.
 */
namespace SelviZa.CloudWorx.UIControls
{
    using System;
    using System.Runtime.InteropServices;

    public class Win32Helper
    {
        public const int MF_BYPOSITION = 0x400;
        [DllImport("user32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern bool PeekMessage(ref MSG lpMsg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMessageOption wRemoveMsg);
        [DllImport("user32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern bool TranslateMessage(ref MSG lpMsg);
        [DllImport("user32.dll", CharSet=CharSet.None, ExactSpelling=false, SetLastError=true)]
        public static extern int DispatchMessage(ref MSG lpMsg);
        [DllImport("user32.dll")]
        public static extern IntPtr RemoveMenu(int hMenu, int nPosition, long wFlags);
        [DllImport("user32.dll", EntryPoint="RemoveMenu")]
        private static extern IntPtr RemoveMenuInt(int hMenu, int nPosition, int wFlags);
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(int hWnd, bool bRevert);
        [DllImport("user32.dll")]
        public static extern IntPtr GetMenuItemCount(int hMenu);
        [DllImport("user32.dll")]
        public static extern IntPtr DrawMenuBar(int hwnd);
        /// <summary>
        /// Takes the window's system menu and its item count, then removes by position the last
        /// entry and the one before it. For a count of 7, positions 6 and then 5 are removed.
        /// </summary>
        public static void DisableCloseButton(int hWnd)
        {
            IntPtr systemMenu = GetSystemMenu(hWnd, false);
            IntPtr menuItemCount = GetMenuItemCount(systemMenu.ToInt32());
            // The last position is removed first so that the second index is still right; removing
            // count - 2 first would move the last item down one place. The flag 0x402 is
            // MF_BYPOSITION (0x400) combined with MF_DISABLED (2).
            RemoveMenuInt(systemMenu.ToInt32(), menuItemCount.ToInt32() - 1, 0x402);
            RemoveMenuInt(systemMenu.ToInt32(), menuItemCount.ToInt32() - 2, 0x402);
            // The removed items stay visible until the menu bar is redrawn.
            DrawMenuBar(hWnd);
        }

        public const int MF_REMOVE = 0x1000;
        public const int MF_DISABLED = 2;
        public static int WM_QUIT = 0x12;

        public struct MSG
        {
            public int hwmd;
            public int message;
            public int wParam;
            public int lParam;
            public int time;
            public Win32Helper.POINTAPI pt;
        }

        public struct POINTAPI
        {
            public int x;
            public int y;
        }

        public enum PeekMessageOption
        {
            PM_NOREMOVE = 0,
            PM_REMOVE = 1
        }
    }
}
