/*
 * Code-behind for a WPF user control; its constructor loads the companion XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Adjustment.Views
{
    public partial class AdjustmentAdvancedTerrestrialParametersView : UserControl
    {
        public AdjustmentAdvancedTerrestrialParametersView()
        {
            InitializeComponent();
        }
    }
}
