/*
 * Code-behind limited to loading the flyout's XAML markup at construction.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for ExportCodeExpressionFlyoutView.xaml
    /// </summary>
    public partial class ExportCodeExpressionFlyoutView
    {
        public ExportCodeExpressionFlyoutView()
        {
            // Builds the elements declared in the XAML.
            this.InitializeComponent();
        }
    }
}
