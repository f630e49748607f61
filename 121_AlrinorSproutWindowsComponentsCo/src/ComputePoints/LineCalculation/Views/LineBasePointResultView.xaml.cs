/*
 * Code-behind for a WPF user control whose content lives in its paired XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Views
{
    /// <summary>
    /// Interaction logic for LineBasePointResultView.xaml
    /// </summary>
    public partial class LineBasePointResultView : UserControl
    {
        public LineBasePointResultView()
        {
            // Builds the XAML-declared element tree for this control.
            InitializeComponent();
        }
    }
}
