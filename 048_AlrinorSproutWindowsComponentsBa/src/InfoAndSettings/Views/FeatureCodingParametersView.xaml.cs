/*
 * Code-behind whose constructor does nothing but load the paired XAML markup.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    /// <summary>
    /// Interaction logic for FeatureCodingParametersView.xaml
    /// </summary>
    public partial class FeatureCodingParametersView
    {
        public FeatureCodingParametersView()
        {
            // Named XAML elements stay null until this call loads the markup, so it must come
            // first.
            InitializeComponent();
        }
    }
}
