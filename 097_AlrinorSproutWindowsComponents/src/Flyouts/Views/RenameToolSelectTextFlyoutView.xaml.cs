/*
 * Code-behind that only instantiates the flyout and loads its declared XAML.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for RenameToolSelectTextFlyoutView.xaml
    /// </summary>
    public partial class RenameToolSelectTextFlyoutView
    {
        public RenameToolSelectTextFlyoutView()
        {
            // Elements named in the XAML are set up here.
            this.InitializeComponent();
        }
    }
}
