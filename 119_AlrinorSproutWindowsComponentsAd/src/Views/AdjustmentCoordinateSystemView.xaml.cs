using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for AdjustmentCoordinateSystemView.xaml
    /// </summary>
    public partial class AdjustmentCoordinateSystemView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="AdjustmentCoordinateSystemView"/> class.
        /// </summary>
        public AdjustmentCoordinateSystemView()
        {
            // Builds this view from its compiled markup; the named controls in that markup are
            // only usable after this call returns.
            InitializeComponent();
        }
    }
}
