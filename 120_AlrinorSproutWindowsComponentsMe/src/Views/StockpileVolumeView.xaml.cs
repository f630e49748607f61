/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing.Views;

public partial class StockpileVolumeView : UserControl
{
	public StockpileVolumeView()
	{
		InitializeComponent();
	}
}
