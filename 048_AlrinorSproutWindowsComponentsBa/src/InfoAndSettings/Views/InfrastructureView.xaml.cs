namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// Interaction logic for InfrastructureView.xaml
    /// </summary>
    public partial class InfrastructureView
    {
        /// <summary>
        /// Loads InfrastructureView.xaml; named elements exist only once InitializeComponent has
        /// returned.
        /// </summary>
        public InfrastructureView()
        {
            InitializeComponent();
        }
    }
}
