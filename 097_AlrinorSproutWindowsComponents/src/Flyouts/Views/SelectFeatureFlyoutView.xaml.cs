/*
 * Code-behind for the feature selection flyout; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views;

public partial class SelectFeatureFlyoutView : UserControl
{
	public SelectFeatureFlyoutView()
	{
		InitializeComponent();
	}
}
