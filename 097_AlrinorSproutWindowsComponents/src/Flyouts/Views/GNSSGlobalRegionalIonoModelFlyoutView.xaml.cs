namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The interaction logic of GNSSGlobalRegionalIonoModelFlyoutView.xaml
    /// </summary>
    public partial class GNSSGlobalRegionalIonoModelFlyoutView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the GNSSGlobalRegionalIonoModelFlyoutView class.
        /// </summary>
        public GNSSGlobalRegionalIonoModelFlyoutView()
        {
            // Loads the markup for choosing the ionospheric model; any state beyond the XAML comes
            // through bindings, not from this class.
            this.InitializeComponent();
        }

        #endregion
    }
}
