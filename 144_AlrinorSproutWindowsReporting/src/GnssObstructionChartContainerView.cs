/*
 * Code-behind whose constructor loads the obstruction chart container's XAML content.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    public partial class GnssObstructionChartContainerView
    {
        public GnssObstructionChartContainerView()
        {
            InitializeComponent();
        }
    }
}
