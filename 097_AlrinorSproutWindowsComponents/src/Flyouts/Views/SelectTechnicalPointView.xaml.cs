/*
 * Code-behind for the technical point selection view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views;

public partial class SelectTechnicalPointView : UserControl
{
	public SelectTechnicalPointView()
	{
		InitializeComponent();
	}
}
