namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// Interaction logic for LevelParameterView.xaml
    /// </summary>
    public partial class LevelParameterView
    {
        /// <summary>
        /// Loads LevelParameterView.xaml; code added here must follow InitializeComponent to see
        /// named elements.
        /// </summary>
        public LevelParameterView()
        {
            InitializeComponent();
        }
    }
}
