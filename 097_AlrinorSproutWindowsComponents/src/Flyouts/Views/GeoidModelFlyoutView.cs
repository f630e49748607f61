using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for GeoidModelFlyoutView.xaml
	/// </summary>
	public partial class GeoidModelFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GeoidModelFlyoutView"/> class.
		/// </summary>
		public GeoidModelFlyoutView()
		{
			// Applies the XAML markup, which declares no named elements. Code added to this
			// constructor should come after this call.
			InitializeComponent();
		}
	}
}
