/*
 * WPF user control code-behind; InitializeComponent builds the layout declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views;

public partial class SurfaceSettingsView : UserControl
{
	public SurfaceSettingsView()
	{
		InitializeComponent();
	}
}
