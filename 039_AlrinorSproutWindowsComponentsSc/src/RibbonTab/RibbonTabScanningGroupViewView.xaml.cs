/*
 * A WPF user control whose constructor only loads its XAML markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab
{
	public partial class RibbonTabScanningGroupViewView : UserControl
	{
		public RibbonTabScanningGroupViewView()
		{
			InitializeComponent();
		}
	}
}
