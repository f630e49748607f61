using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for CscsModelFlyoutView.xaml
	/// </summary>
	public partial class CscsModelFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CscsModelFlyoutView"/> class.
		/// </summary>
		public CscsModelFlyoutView()
		{
			// Loads the markup for the local coordinate model view. No named fields exist yet, so
			// nothing else depends on it.
			InitializeComponent();
		}
	}
}
