/*
 * Filters the window messages of a target window that hosts a flyout popup. Depending on its
 * boolean switches, it closes the flyout on Escape, on a left click or when the target is
 * deactivated, and it can swallow system move and resize commands. WndProc has the signature of a
 * WPF HwndSource hook, so the host sets the switches, CloseFlyout, Popup and ParentWindow before
 * routing messages through it. Activation changes that do not close the flyout go to
 * SetTopmostState, which raises or lowers the popup's z-order and remembers the last applied
 * state.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Controls
{
    internal class FlyoutMessageFilter
    {
        static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        static readonly IntPtr HWND_TOP = new IntPtr(0);
        static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public const int WA_ACTIVE = 1;
        public const int WA_CLICKACTIVE = 2;
        public const int WA_INACTIVE = 0;
        const int WM_ACTIVATE = 0x0006;
        const int WM_NCHITTEST = 0x0084;
        const int WM_KEYDOWN = 0x0100;
        const int WM_SYSCOMMAND = 0x0112;
        const int WM_LBUTTONDOWN = 0x0201;
        const int VK_ESCAPE = 0x1B;
        const long SC_SIZE = 0xF000;
        const long SC_MOVE = 0xF010;
        const uint SWP_NOSIZE = 0x0001;
        const uint SWP_NOMOVE = 0x0002;
        const uint SWP_NOREDRAW = 0x0008;
        const uint SWP_NOACTIVATE = 0x0010;
        const uint SWP_NOOWNERZORDER = 0x0200;
        const uint SWP_NOSENDCHANGING = 0x0400;
        const uint SWP_FLAGS = SWP_NOMOVE | SWP_NOSIZE | SWP_NOACTIVATE | SWP_NOREDRAW | SWP_NOOWNERZORDER | SWP_NOSENDCHANGING;
        /// <summary>
        /// Last topmost state pushed to the popup window; it stays null until SetTopmostState first
        /// gets past all its early returns.
        /// </summary>
        bool? appliedTopMost;

        public bool AllowTargetMoveAndResize { get; set; }
        public bool CloseAndTargetDeactivated { get; set; }
        public bool CloseAnTargetClick { get; set; }
        /// <summary>
        /// Invoked directly for Escape, target clicks and deactivation, so it should be assigned
        /// before any of those switches is turned on.
        /// </summary>
        public Action CloseFlyout { get; set; }
        public bool CloseOnEscape { get; set; }
        public bool FilterTargetClicks { get; set; }
        public IntPtr ParentWindow { get; set; }
        public Popup Popup { get; set; }

        

        /// <summary>
        /// Make the owning window active.
        /// </summary>
        public void ActivateParentWindow()
        {
            if (ParentWindow != IntPtr.Zero)
                SetForegroundWindow(ParentWindow);
        }

        /// <summary>
        /// Filters the messages of the target window.
        /// </summary>
        public IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam, ref bool handled)
        {
            // Hit-test messages return at once and never set handled.
            if (msg == WM_NCHITTEST) return IntPtr.Zero;
            long wp = wparam.ToInt64();

            switch (msg)
            {
                case WM_KEYDOWN:
                    // For WM_KEYDOWN, wParam holds the virtual-key code.
                    if (wp == VK_ESCAPE && CloseOnEscape)
                        CloseFlyout();
                    break;

                case WM_SYSCOMMAND:
                    if (AllowTargetMoveAndResize) break;
                    // filter move and resize operations at the top windows
                    if ((wp & 0xFFF0) == SC_MOVE || (wp & 0xFFF0) == SC_SIZE)
                        handled = true;
                    break;

                case WM_LBUTTONDOWN:
                    // Closing takes precedence, and the click is also marked handled so the target
                    // never receives it.
                    if (CloseAnTargetClick)
                    {
                        CloseFlyout();
                        handled = true;
                    }
                    else if (FilterTargetClicks)
                        handled = true;
                    break;

                case WM_ACTIVATE:
                    // The low word of the WM_ACTIVATE wParam is the activation state; both
                    // WA_ACTIVE and WA_CLICKACTIVE take the else branch.
                    if ((wp & 0xFFFF) == WA_INACTIVE)
                    {
                        if (CloseAndTargetDeactivated)
                            CloseFlyout();
                        else
                            SetTopmostState(false);
                    }
                    else
                    {
                        if (!CloseAndTargetDeactivated)
                            SetTopmostState(true);
                    }
                    break;
            }

            // The return value is always zero; handled alone decides whether the message is
            // swallowed.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Changes the top-most state of the popup window. 
        /// </summary>
        /// <param name="isTop">True to make window top-most</param>
        private void SetTopmostState(bool isTop)
        {
                        
            // Repeated activations in the same direction skip the native calls.
            if (appliedTopMost.HasValue && appliedTopMost == isTop)
                return;
            if (Popup == null || Popup.Child == null)
                return;
            // The popup's own native window is found through the HwndSource of its child visual.
            var source = PresentationSource.FromVisual(Popup.Child) as System.Windows.Interop.HwndSource;
            if (source == null)
                return;
            IntPtr handle = source.Handle;
            NonTopmostPopup.RECT swpos;
            if (!NativeMethods.GetWindowRect(handle, out swpos))
                return;


            // SWP_NOMOVE and SWP_NOSIZE make SetWindowPos ignore the rectangle and size arguments,
            // and SWP_NOACTIVATE keeps the reorder from taking focus.
            if (isTop)
                NativeMethods.SetWindowPos(handle, HWND_TOPMOST, swpos.Left, swpos.Top, (int)Popup.Width, (int)Popup.Height,
                    SWP_FLAGS);
            else
            {
                // To leave topmost, the window is sent to the bottom, brought to the top, and then
                // has its topmost flag cleared, in that order.
                NativeMethods.SetWindowPos(handle, HWND_BOTTOM, swpos.Left, swpos.Top, (int)Popup.Width, (int)Popup.Height,
                    SWP_FLAGS);
                NativeMethods.SetWindowPos(handle, HWND_TOP, swpos.Left, swpos.Top, (int)Popup.Width, (int)Popup.Height,
                    SWP_FLAGS);
                NativeMethods.SetWindowPos(handle, HWND_NOTOPMOST, swpos.Left, swpos.Top, (int)Popup.Width, (int)Popup.Height,
                    SWP_FLAGS);
            }
            // Recorded only after the native calls, so an early return leaves the cache unchanged
            // and the next call tries again.
            appliedTopMost = isTop;
        }

        /// <summary>
        /// Set the windows to active.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);
    }
}
