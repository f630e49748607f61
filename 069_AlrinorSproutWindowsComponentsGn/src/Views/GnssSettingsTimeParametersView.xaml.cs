namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows.Controls;

    #endregion

    /// <summary>
    ///     Interaction logic for GnssSettingsTimeParametersView.xaml
    /// </summary>
    public partial class GnssSettingsTimeParametersView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GnssSettingsTimeParametersView" /> class.
        /// </summary>
        public GnssSettingsTimeParametersView()
        {
            // Creates the time parameter controls from the XAML; named elements are unavailable
            // before this call returns.
            InitializeComponent();
        }

        #endregion
    }
}
