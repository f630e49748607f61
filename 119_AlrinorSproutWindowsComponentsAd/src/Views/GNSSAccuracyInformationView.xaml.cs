using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for GNSSAccuracyInformationView.xaml
    /// </summary>
    public partial class GNSSAccuracyInformationView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="GNSSAccuracyInformationView"/> class.
        /// </summary>
        public GNSSAccuracyInformationView()
        {
            // Builds this view from its compiled markup; the named elements in that markup stay
            // unset until this call returns.
            InitializeComponent();
        }
    }
}
