namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    /// <summary>Interaction logic for AdjustmentGeneralDimensionSettingsView.xaml.</summary>
    public partial class AdjustmentGeneralDimensionSettingsView : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AdjustmentGeneralDimensionSettingsView" />
        /// class.
        /// </summary>
        public AdjustmentGeneralDimensionSettingsView()
        {
            // Loads the dimension settings layout from XAML; named elements and bindings exist
            // only after this call, so any later setup code belongs below it.
            this.InitializeComponent();
        }
    }
}
