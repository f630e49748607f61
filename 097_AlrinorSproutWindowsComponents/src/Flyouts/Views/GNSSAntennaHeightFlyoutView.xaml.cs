namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for GNSSAntennaHeightFlyoutView.xaml
    /// </summary>
    public partial class GNSSAntennaHeightFlyoutView
    {
        /// <summary>
        /// InitializeComponent loads the markup, so layout access must come after this call.
        /// </summary>
        public GNSSAntennaHeightFlyoutView()
        {
            this.InitializeComponent();
        }
    }
}
