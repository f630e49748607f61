/*
 * Code-behind for a WPF user control, with no behaviour beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Views
{
    /// <summary>
    /// Interaction logic for LineCalculationResultView.xaml
    /// </summary>
    public partial class LineCalculationResultView : UserControl
    {
        public LineCalculationResultView()
        {
            // Must run before any named element from the markup is touched.
            InitializeComponent();
        }
    }
}
