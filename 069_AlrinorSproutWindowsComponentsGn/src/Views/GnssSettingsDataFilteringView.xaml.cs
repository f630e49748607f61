namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows.Controls;

    #endregion

    /// <summary>
    ///     Interaction logic for GnssSettingsDataFilteringView.xaml
    /// </summary>
    public partial class GnssSettingsDataFilteringView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GnssSettingsDataFilteringView" /> class.
        /// </summary>
        public GnssSettingsDataFilteringView()
        {
            // Creates the data filtering controls from the XAML; named elements are unavailable
            // before this call.
            InitializeComponent();
        }

        #endregion
    }
}
