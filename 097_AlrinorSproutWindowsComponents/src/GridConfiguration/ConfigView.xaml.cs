/*
 * Code-behind for a WPF user control; InitializeComponent loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
	public partial class ConfigView : UserControl
	{
		public ConfigView()
		{
			this.InitializeComponent();
		}
	}
}
