using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for AdjustmentGNSSAccuracyInformationView.xaml
    /// </summary>
    public partial class AdjustmentGNSSAccuracyInformationView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="AdjustmentGNSSAccuracyInformationView"/> class.
        /// </summary>
        public AdjustmentGNSSAccuracyInformationView()
        {
            // Loads the compiled GNSS accuracy layout; the named elements from it are unset until
            // this call has run, so later code must follow it.
            InitializeComponent();
        }
    }
}
