/*
 * Tab control built on the Telerik RadTabControl that adds a ToolBar dependency property and uses
 * its own default style.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls
{
	public class TabControl : RadTabControl
	{
		static TabControl()
		{
			// Makes WPF look up the default style keyed by this type instead of the RadTabControl
			// style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControl), new FrameworkPropertyMetadata(typeof(TabControl)));
		}

		public ToolBar ToolBar
		{
			get { return (ToolBar)GetValue(ToolBarProperty); }
			set { SetValue(ToolBarProperty, value); }
		}

		public override void OnApplyTemplate()
		{
		}

		private void OnTabControlSelectionChanged(object sender, RadSelectionChangedEventArgs e)
		{
		}

		/// <summary>
		/// Registered with a null default, so ToolBar reads null until it is set.
		/// </summary>
		public static readonly DependencyProperty ToolBarProperty = DependencyProperty.Register("ToolBar", typeof(ToolBar), typeof(TabControl), new PropertyMetadata(null));

		private ToolBarTray _toolBarTray;
	}
}
