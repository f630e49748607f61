/*
 * Covers a target control with a bitmap snapshot of itself while a busy flag is set. A change to
 * either dependency property, TargetControl or ShowCover, routes through UpdateCover. UpdateCover
 * does nothing until a target is set, then shows or hides the cover. Showing renders the target
 * into the Image element, hides the target and makes the cover visible. Hiding swaps those two
 * visibilities back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Views
{
	public partial class ProgressCover : UserControl
	{
		public static readonly DependencyProperty TargetControlProperty = DependencyProperty.Register("TargetControl", typeof(Control), typeof(ProgressCover), new PropertyMetadata(null, OnControlChanged));
		public static readonly DependencyProperty ShowCoverProperty = DependencyProperty.Register("ShowCover", typeof(bool), typeof(ProgressCover), new PropertyMetadata(false, OnShowCoverChanged));

		public ProgressCover()
		{
			InitializeComponent();
		}

		public bool ShowCover
		{
			get { return (bool)GetValue(ShowCoverProperty); }
			set { SetValue(ShowCoverProperty, value); }
		}

		public Control TargetControl
		{
			get { return (Control)GetValue(TargetControlProperty); }
			set { SetValue(TargetControlProperty, value); }
		}

		private static void OnControlChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			((ProgressCover)d).OnControlChanged();
		}

		private static void OnShowCoverChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			((ProgressCover)d).OnShowCoverChanged();
		}

		/// <summary>
		/// The old snapshot stays in Image.Source, and Hidden (unlike Collapsed) keeps the cover's
		/// layout space.
		/// </summary>
		private void Hide()
		{
			TargetControl.Visibility = Visibility.Visible;
			Visibility = Visibility.Hidden;
		}

		private void OnControlChanged()
		{
			UpdateCover();
		}

		private void OnShowCoverChanged()
		{
			UpdateCover();
		}

		private void Show()
		{
			// An invisible target changes nothing here, so the cover keeps whatever visibility it
			// had.
			if (TargetControl.IsVisible)
			{
				// Size is truncated to whole pixels at 96 DPI, so a 300.7 by 200.2 target gives a
				// 300 by 200 bitmap.
				var rtb = new RenderTargetBitmap((int)TargetControl.ActualWidth, (int)TargetControl.ActualHeight, 96, 96, PixelFormats.Pbgra32);
				rtb.Render(TargetControl);
				Image.Source = rtb;

				// Set TargetControl to Hidden after we have rendered it to image, or it won't render.
				TargetControl.Visibility = Visibility.Hidden;

				Visibility = Visibility.Visible;
			}
		}

		private void UpdateCover() 
		{
			if (TargetControl == null)
			{
				// Do nothing
				return;
			}

			if (ShowCover)
			{
				Show();
			}
			else
			{
				Hide();
			}
		}
	}
}
