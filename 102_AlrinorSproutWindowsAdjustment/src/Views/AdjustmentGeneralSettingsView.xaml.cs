/*
 * Code-behind for a WPF user control whose constructor loads its XAML layout via
 * InitializeComponent.
 */
namespace Alrinor.Sprout.Windows.Adjustment.Views
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class AdjustmentGeneralSettingsView : UserControl
    {
        public AdjustmentGeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
