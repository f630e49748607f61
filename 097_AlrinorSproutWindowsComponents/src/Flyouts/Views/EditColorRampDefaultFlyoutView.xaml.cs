/*
 * Code-behind whose one job is loading the paired XAML for this flyout.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for EditColorRampDefaultFlyoutView.xaml
    /// </summary>
    public partial class EditColorRampDefaultFlyoutView
    {   
        public EditColorRampDefaultFlyoutView()
        {
            // Must run before any element named in the XAML is touched.
            this.InitializeComponent();
        }   
    }
}
