using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for SelectImageFlyoutView.xaml
	/// </summary>
	public partial class SelectImageFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SelectImageFlyoutView"/> class.
		/// </summary>
		public SelectImageFlyoutView()
		{
			// Loads the XAML and creates PointTree. PointTree stays null until this call returns,
			// so any code touching it must follow.
			InitializeComponent();
		}
	}
}
