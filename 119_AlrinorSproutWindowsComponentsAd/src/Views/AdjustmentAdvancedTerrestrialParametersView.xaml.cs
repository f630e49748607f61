namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    /// <summary>Interaction logic for AdjustmentAdvancedTerrestrialParametersView.xaml</summary>
    public partial class AdjustmentAdvancedTerrestrialParametersView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="AdjustmentAdvancedTerrestrialParametersView" /> class.</summary>
        public AdjustmentAdvancedTerrestrialParametersView()
        {
            // Loads the advanced terrestrial parameters layout from XAML; removing the call leaves
            // the panel blank and named fields null.
            this.InitializeComponent();
        }
    }
}
