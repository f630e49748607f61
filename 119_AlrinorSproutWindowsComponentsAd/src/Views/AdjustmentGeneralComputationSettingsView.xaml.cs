/*
 * WPF user control code-behind whose only logic is loading the control's XAML-defined layout.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    public partial class AdjustmentGeneralComputationSettingsView : UserControl
    {

        public AdjustmentGeneralComputationSettingsView()
        {
            // Must run first so elements named in the XAML exist.
            InitializeComponent();
        }
    }
}
