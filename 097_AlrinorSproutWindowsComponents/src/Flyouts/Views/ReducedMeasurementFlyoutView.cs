using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for ReducedMeasurementFlyoutView.xaml
	/// </summary>
	public partial class ReducedMeasurementFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReducedMeasurementFlyoutView"/> class.
		/// </summary>
		public ReducedMeasurementFlyoutView()
		{
			// Applies the XAML markup. It names no elements, so code-behind can only reach this
			// control itself, not child parts.
			InitializeComponent();
		}
	}
}
