namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    public partial class AdjustmentGeneralConfidenceLevelsSettingsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AdjustmentGeneralConfidenceLevelsSettingsView" />
        /// class.
        /// </summary>
        public AdjustmentGeneralConfidenceLevelsSettingsView()
        {
            // Loads the confidence levels layout from XAML; controls declared there are null until
            // this returns, so setup code must follow it.
            this.InitializeComponent();
        }

    }
}
