/*
 * Code-behind for the scanning edit ribbon group view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.RibbonTab
{
    public partial class RibbonTabScanningGroupEditView : UserControl
    {
        public RibbonTabScanningGroupEditView()
        {
            this.InitializeComponent();
        }
    }
}
