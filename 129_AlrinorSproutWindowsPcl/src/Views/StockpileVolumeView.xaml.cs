/*
 * Code-behind for the stockpile volume view; it only loads its XAML-defined components.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Pcl.Views
{
    public partial class StockpileVolumeView : UserControl
    {
        public StockpileVolumeView()
        {
            InitializeComponent();
        }
    }
}
