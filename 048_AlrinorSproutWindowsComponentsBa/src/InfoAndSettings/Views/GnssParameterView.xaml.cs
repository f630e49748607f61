namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// Interaction logic for GnssParameterView.xaml
    /// </summary>
    public partial class GnssParameterView
    {
        /// <summary>
        /// Loads the layout declared in GnssParameterView.xaml; keep InitializeComponent first in
        /// this constructor.
        /// </summary>
        public GnssParameterView()
        {
            InitializeComponent();
        }
    }
}
