/*
 * Code-behind for a WPF user control whose visuals are declared in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Views
{
    /// <summary>
    /// Interaction logic for LineOffsetPointView.xaml
    /// </summary>
    public partial class LineOffsetPointView : UserControl
    {
        public LineOffsetPointView()
        {
            // Creates the child elements described by the paired markup.
            InitializeComponent();
        }
    }
}
