/*
 * Code-behind for the stereo pair flyout; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views;

public partial class StereoPairFlyoutView : UserControl
{
	public StereoPairFlyoutView()
	{
		InitializeComponent();
	}
}
