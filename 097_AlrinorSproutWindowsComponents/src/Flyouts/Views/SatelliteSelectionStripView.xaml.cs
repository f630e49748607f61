namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// The interaction logic of the SatelliteSelectionFlyoutView.xaml.
    /// </summary>
    public partial class SatelliteSelectionFlyoutView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the SatelliteSelectionFlyoutView class.
        /// </summary>
        public SatelliteSelectionFlyoutView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The UseAll THe UseALL checkbox event
        /// </summary>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The arguments of the routed event.
        /// </param>
        private void UseAllClicked(object sender, RoutedEventArgs e)
        {
            // e.Source rather than sender, so the handler also works when it is attached higher up
            // the tree and the click comes from a nested checkbox.
            var checkbox = e.Source as CheckBox;
            // Clicks from any other element are ignored.
            if (checkbox == null)
            {
                return;
            }

            var previous = checkbox.IsChecked;

            // A three-state box cycles into the undecided state; forcing it to false keeps "use
            // all" strictly on or off.
            if (previous == null)
            {
                checkbox.IsChecked = false;
            }
        }

        #endregion
    }

}
