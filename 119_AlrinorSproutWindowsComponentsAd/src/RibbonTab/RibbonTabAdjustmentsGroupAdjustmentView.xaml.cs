/*
 * Code-behind for the ribbon tab's adjustment group view; its constructor only loads the
 * XAML-defined layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    /// <summary>
    /// Interaktionslogik für RibbonTabAdjustmentsGroupAdjustmentView.xaml
    /// </summary>
    public partial class RibbonTabAdjustmentsGroupAdjustmentView : UserControl
    {
        public RibbonTabAdjustmentsGroupAdjustmentView()
        {
            this.InitializeComponent();
        }
    }
}
