/*
 * User control code-behind whose constructor just loads the markup from its matching XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views;

public partial class SurfaceToPointVolumeView : UserControl
{
	public SurfaceToPointVolumeView()
	{
		InitializeComponent();
	}
}
