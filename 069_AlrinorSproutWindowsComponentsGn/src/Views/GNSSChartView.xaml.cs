/*
 * Code-behind for a user control whose constructor only loads the XAML-defined content; it adds no
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    /// <summary>
    /// Interaction logic for GNSSChartView.xaml
    /// </summary>
    public partial class GNSSChartView : UserControl
    {
        public GNSSChartView()
        {
            InitializeComponent();
        }
    }
}
