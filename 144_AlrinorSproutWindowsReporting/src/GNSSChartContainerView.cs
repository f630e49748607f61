/*
 * Code-behind whose constructor loads the GNSS chart container's XAML content.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    public partial class GNSSChartContainerView
    {
        public GNSSChartContainerView()
        {
            InitializeComponent();
        }
    }
}
