using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for AdjustmentDisplaySettingsView.xaml
    /// </summary>
    public partial class AdjustmentDisplaySettingsView : UserControl
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="AdjustmentDisplaySettingsView" /> class.
        /// </summary>
        public AdjustmentDisplaySettingsView()
        {
            // Builds the display settings layout from its compiled markup; the named controls from
            // that markup are only usable once this call has run.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
