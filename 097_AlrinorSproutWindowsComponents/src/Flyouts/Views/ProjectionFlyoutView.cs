using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for ProjectionFlyoutView.xaml
	/// </summary>
	public partial class ProjectionFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectionFlyoutView"/> class.
		/// </summary>
		public ProjectionFlyoutView()
		{
			// Loads the markup, which declares no named elements. Any constructor logic added
			// later belongs after this call.
			InitializeComponent();
		}
	}
}
