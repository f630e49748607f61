/*
 * Code-behind for the scan groups ribbon view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab
{
    public partial class RibbonTabScanningGroupScanGroupsView : UserControl
    {
        public RibbonTabScanningGroupScanGroupsView()
        {
            this.InitializeComponent();
        }
    }
}
