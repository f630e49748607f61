/*
 * Main install-wizard window that drags with the left mouse button and ends its dispatcher loop
 * when closed. Each IWindowController set as its DataContext gets a CloseAction that closes this
 * window.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;

namespace Alrinor.Setup.Infinity.Mba.UI
{
	/// <summary>
	/// RootWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class RootWindow : System.Windows.Window, System.Windows.Forms.IWin32Window
	{
		public RootWindow()
		{
			this.InitializeComponent();
			this.Title = "Alrinor Infinity - Install Wizard";
			this.MouseDown += (sender, e) =>
			{
				if (e.ChangedButton != MouseButton.Left) return;
				this.DragMove();
			};
			this.Closed += (sender, e) =>
			{
				this.Dispatcher.InvokeShutdown();
			};
			this.DataContextChanged += RootWindow_DataContextChanged;
		}

		public IntPtr Handle
		{
			get
			{
				WindowInteropHelper helper = new WindowInteropHelper(this);
				// EnsureHandle creates the Win32 window if it does not exist yet, so Windows Forms
				// callers get a valid owner handle even before the window is shown.
				return helper.EnsureHandle();
			}
		}

		private void RootWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var oldController = e.OldValue as IWindowController;
			if (oldController != null)
			{
				// Cleared so a replaced controller can no longer close this window.
				oldController.CloseAction = null;
			}
			var newController = e.NewValue as IWindowController;
			if (newController != null)
			{
				// Invoke runs Close on the window's UI thread, so the controller may call
				// CloseAction from any thread.
				newController.CloseAction = () => this.Dispatcher?.Invoke(this.Close);
			}
		}

	}
}
