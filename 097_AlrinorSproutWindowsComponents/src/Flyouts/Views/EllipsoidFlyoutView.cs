using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for EllipsoidFlyoutView.xaml
	/// </summary>
	public partial class EllipsoidFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EllipsoidFlyoutView"/> class.
		/// </summary>
		public EllipsoidFlyoutView()
		{
			// Loads the markup. The XAML declares no children, so whatever this view shows must
			// come from elsewhere.
			InitializeComponent();
		}
	}
}
