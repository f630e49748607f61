/*
 * WPF user control code-behind that only loads its XAML-declared layout.
 */
namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    public partial class AdjustmentGeneralIterationSettingsView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="AdjustmentGeneralIterationSettingsView" /> class.</summary>
        public AdjustmentGeneralIterationSettingsView()
        {
            // Generated from the XAML; without it the control would render empty.
            this.InitializeComponent();
        }
    }
}
