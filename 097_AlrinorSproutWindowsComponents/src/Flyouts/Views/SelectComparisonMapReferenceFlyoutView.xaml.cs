/*
 * Code-behind for the comparison map reference flyout; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views;

public partial class SelectComparisonMapReferenceFlyoutView : UserControl
{
	public SelectComparisonMapReferenceFlyoutView()
	{
		InitializeComponent();
	}
}
