/*
 * Code-behind for the linked image flyout; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views;

public partial class LinkedImageFlyoutView : UserControl
{
	public LinkedImageFlyoutView()
	{
		InitializeComponent();
	}
}
