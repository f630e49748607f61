/*
 * Backs a XAML-declared user control, adding no logic beyond calling InitializeComponent at
 * construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views;

public partial class SurfaceToHeightVolumeView : UserControl
{
	public SurfaceToHeightVolumeView()
	{
		InitializeComponent();
	}
}
