/*
 * WPF control class that only loads its XAML-declared visual tree when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views;

public partial class SurfaceToSurfaceVolumeView : UserControl
{
	public SurfaceToSurfaceVolumeView()
	{
		InitializeComponent();
	}
}
