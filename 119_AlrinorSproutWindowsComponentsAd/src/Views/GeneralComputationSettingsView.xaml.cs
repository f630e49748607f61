using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    /// <summary>
    ///     Interaction logic for GeneralComputationSettingsView.xaml
    /// </summary>
    public partial class GeneralComputationSettingsView : UserControl
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GeneralComputationSettingsView" /> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public GeneralComputationSettingsView()
        {
            // InitializeComponent is virtual on the generated partial class, so calling it here
            // trips the rule suppressed above; it must still run first so the named controls
            // exist.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
