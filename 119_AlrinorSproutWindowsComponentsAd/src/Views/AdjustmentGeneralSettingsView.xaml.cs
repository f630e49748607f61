namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    /// <summary>Interaction logic for AdjustmentGeneralSettingsView.xaml.</summary>
    public partial class AdjustmentGeneralSettingsView : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="AdjustmentGeneralSettingsView" /> class.</summary>
        public AdjustmentGeneralSettingsView()
        {
            // Loads the general settings layout, which may nest other panels; their constructors
            // run during this call.
            this.InitializeComponent();
        }
    }
}
