using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for ComputeAveragePointFlyoutView.xaml
	/// </summary>
	public partial class ComputeAveragePointFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComputeAveragePointFlyoutView"/> class.
		/// </summary>
		public ComputeAveragePointFlyoutView()
		{
			// Creates LayoutRoot and attaches UsageContextMenu to it. Both fields stay null until
			// this call, so menu setup must follow it.
			this.InitializeComponent();
		}
	}
}
