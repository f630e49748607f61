namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// Interaction logic for InfoAndSettingView.xaml
    /// </summary>
    public partial class InfoAndSettingView
    {
        /// <summary>
        /// Builds the controls declared in InfoAndSettingView.xaml; named elements are null until
        /// InitializeComponent runs.
        /// </summary>
        public InfoAndSettingView()
        {
            InitializeComponent();
        }
    }
}
