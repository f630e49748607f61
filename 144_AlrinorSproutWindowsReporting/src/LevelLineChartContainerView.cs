/*
 * Code-behind whose constructor loads the level line chart container's XAML content.
 */
namespace Alrinor.Sprout.Windows.Reporting
{
    public partial class LevelLineChartContainerView
    {
        public LevelLineChartContainerView()
        {
            InitializeComponent();
        }
    }
}
