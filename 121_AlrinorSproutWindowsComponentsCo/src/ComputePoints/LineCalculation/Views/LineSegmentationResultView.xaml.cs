/*
 * Code-behind for a WPF user control that only initialises its XAML content.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Views
{
    /// <summary>
    /// Interaction logic for LineSegmentationResultView.xaml
    /// </summary>
    public partial class LineSegmentationResultView : UserControl
    {
        public LineSegmentationResultView()
        {
            // Instantiates the markup-defined elements and connects their named fields.
            InitializeComponent();
        }
    }
}
