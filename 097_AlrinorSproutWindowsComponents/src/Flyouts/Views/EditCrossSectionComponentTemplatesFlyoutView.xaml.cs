/*
 * Constructs the flyout view and loads its XAML; no other behavior lives here.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for EditCrossSectionComponentTemplatesFlyoutView.xaml
    /// </summary>
    public partial class EditCrossSectionComponentTemplatesFlyoutView
    {
        public EditCrossSectionComponentTemplatesFlyoutView()
        {
            // Comes from the generated partial built from the XAML and builds the visual tree.
            this.InitializeComponent();
        }
    }
}
