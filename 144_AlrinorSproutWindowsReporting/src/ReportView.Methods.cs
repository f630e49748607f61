/*
 * Hooks the host window procedure while the report view is loaded. When that window's position
 * changes without the no-activate flag, the parent docking pane is marked active. The hook is
 * added on Loaded and removed on Unloaded through the stored source.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    using System;
    using System.Windows.Interop;
    using Telerik.Windows.Controls;

    public partial class ReportView
    {
        /// <summary>
        /// The source the hook was added to, kept so that Unloaded removes the hook from the same
        /// source; null while no hook is registered.
        /// </summary>
        private HwndSource hookedSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportView"/> class.
        /// </summary>
        public ReportView()
        {
            this.InitializeComponent();
            this.Loaded += (sender, e) =>
            {
                HwndSource hwndSource = HwndSource.FromVisual(this) as HwndSource;
                if (hwndSource != null)
                {
                    // Removing the hook before adding it keeps a repeated Loaded from registering
                    // it twice on the same source.
                    hwndSource.RemoveHook(this.WindowProc);
                    hwndSource.AddHook(this.WindowProc);
                    this.hookedSource = hwndSource;
                }
            };
            this.Unloaded += (sender, e) =>
            {
                if (this.hookedSource != null)
                {
                    this.hookedSource.RemoveHook(this.WindowProc);
                    this.hookedSource = null;
                }
            };
        }

        private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr param, IntPtr lParam, ref bool handled)
        {
            IntPtr result = IntPtr.Zero;
            switch (msg)
            {
                case 0x46: // WM_WINDOWPOSCHANGING
                    {
                        NativeMethods.WINDOWPOS windowPos = (NativeMethods.WINDOWPOS)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(NativeMethods.WINDOWPOS));
                        RadPane radPane = this.Parent as RadPane;
                        // The pane is activated only when the no-activate flag is clear and the
                        // view's direct parent is a RadPane.
                        if ((windowPos.flags & NativeMethods.SetWindowPosFlags.NoActivate) == 0 && radPane != null)
                        {
                            // Activation is queued on the dispatcher, so it runs after this
                            // message has been handled.
                            this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                radPane.IsActive = true;
                            }));
                        }
                        break;
                    }
                // Every message returns zero and handled is never set, so the window goes on
                // processing each message normally.
                default:
                    {
                        return IntPtr.Zero;
                    }
            }
            return result;
        }
    }
}
