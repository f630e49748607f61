/*
 * Code-behind with no logic beyond loading this flyout's XAML when constructed.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// Interaction logic for GNSSReferenceStationEditUrlFlyoutView.xaml
    /// </summary>
    public partial class GNSSReferenceStationEditUrlFlyoutView
    {
        public GNSSReferenceStationEditUrlFlyoutView()
        {
            // Defined in the generated partial built from the XAML.
            this.InitializeComponent();
        }
    }
}
