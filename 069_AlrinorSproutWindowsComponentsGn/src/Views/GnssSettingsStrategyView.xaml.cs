namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows.Controls;

    #endregion

    /// <summary>
    ///     Interaction logic for GnssSettingsStrategyView.xaml
    /// </summary>
    public partial class GnssSettingsStrategyView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="GnssSettingsStrategyView" /> class.
        /// </summary>
        public GnssSettingsStrategyView()
        {
            // Creates the strategy controls from the XAML; named elements are unavailable before
            // this call.
            InitializeComponent();
        }

        #endregion
    }
}
