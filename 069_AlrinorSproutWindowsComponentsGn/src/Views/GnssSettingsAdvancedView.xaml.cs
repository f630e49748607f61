namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows.Controls;

    #endregion

    /// <summary>
    ///     Interaction logic for GnssSettingsAdvancedView.xaml
    /// </summary>
    public partial class GnssSettingsAdvancedView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GnssSettingsAdvancedView" /> class.
        /// </summary>
        public GnssSettingsAdvancedView()
        {
            // Creates the advanced settings controls from the XAML; named elements are unavailable
            // before this call.
            InitializeComponent();
        }

        #endregion
    }
}
