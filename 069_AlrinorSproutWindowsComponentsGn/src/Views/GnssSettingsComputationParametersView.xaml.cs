namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows.Controls;

    #endregion

    /// <summary>
    ///     Interaction logic for GnssSettingsComputationParametersView.xaml
    /// </summary>
    public partial class GnssSettingsComputationParametersView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GnssSettingsComputationParametersView" /> class.
        /// </summary>
        public GnssSettingsComputationParametersView()
        {
            // Creates the computation parameter controls from the XAML; named elements are
            // unavailable before this call returns.
            this.InitializeComponent();
        }

        #endregion
    }
}
