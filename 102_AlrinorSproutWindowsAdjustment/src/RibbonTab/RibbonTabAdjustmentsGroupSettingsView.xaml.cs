/*
 * WPF code-behind for the settings group's view; the constructor only loads the control's XAML
 * through the generated InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Adjustment.RibbonTab
{
    /// <summary>
    /// Interaction logic for RibbonTabAdjustmentsGroupSettingsView.xaml
    /// </summary>
    public partial class RibbonTabAdjustmentsGroupSettingsView : UserControl
    {
        public RibbonTabAdjustmentsGroupSettingsView()
        {
            this.InitializeComponent();
        }
    }
}
