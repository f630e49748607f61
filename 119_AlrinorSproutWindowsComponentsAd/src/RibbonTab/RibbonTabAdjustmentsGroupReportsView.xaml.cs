/*
 * Code-behind for the ribbon tab's reports group view; its constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    /// <summary>
    /// Interaktionslogik für RibbonTabAdjustmentsGroupReportsView.xaml
    /// </summary>
    public partial class RibbonTabAdjustmentsGroupReportsView : UserControl
    {
        public RibbonTabAdjustmentsGroupReportsView()
        {
            this.InitializeComponent();
        }
    }
}
