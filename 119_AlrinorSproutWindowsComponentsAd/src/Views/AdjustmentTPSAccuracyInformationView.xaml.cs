namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    /// <summary>Interaction logic for AdjustmentTPSAccuracyInformationView.xaml.</summary>
    public partial class AdjustmentTPSAccuracyInformationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AdjustmentTPSAccuracyInformationView" />
        /// class.
        /// </summary>
        public AdjustmentTPSAccuracyInformationView()
        {
            // Loads the total-station accuracy information layout from XAML; any code that touches
            // named elements must run after this call.
            this.InitializeComponent();
        }
    }
}
