/*
 * Code-behind for a WPF user control; its layout and bindings come entirely from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Views
{
    /// <summary>
    /// Interaction logic for LineBasePointView.xaml
    /// </summary>
    public partial class LineBasePointView : UserControl
    {
        public LineBasePointView()
        {
            // Loads the markup-defined content when the control is constructed.
            InitializeComponent();
        }
    }
}
