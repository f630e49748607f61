namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The interaction logic of SatelliteListView.xaml.
    /// </summary>
    public partial class SatelliteListView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the SatelliteListView class.
        /// </summary>
        public SatelliteListView()
        {
            // The satellite list itself is declared in XAML, and this constructor only builds it.
            this.InitializeComponent();
        }

        #endregion
    }
}
