/*
 * Code-behind for the technical point flyout; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views;

public partial class TechnicalPointFlyoutView : UserControl
{
	public TechnicalPointFlyoutView()
	{
		InitializeComponent();
	}
}
