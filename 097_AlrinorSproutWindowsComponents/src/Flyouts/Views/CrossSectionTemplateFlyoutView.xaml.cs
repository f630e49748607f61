/*
 * Code-behind that only loads this flyout's XAML markup; it holds no logic of its own.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for CrossSectionTemplateFlyoutView.xaml
    /// </summary>
    public partial class CrossSectionTemplateFlyoutView
    {
        public CrossSectionTemplateFlyoutView()
        {
            // Loads the paired XAML, so named elements exist only after this call.
            this.InitializeComponent();
        }
    }
}
