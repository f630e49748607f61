/*
 * Code-behind for a user control; construction only builds its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views;

public partial class VolumeWindowView : UserControl
{
	public VolumeWindowView()
	{
		InitializeComponent();
	}
}
