/*
 * Code-behind for a WPF user control; all content is declared in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.Views
{
    public partial class IntersectionDistanceAndBearingView : UserControl
    {
        public IntersectionDistanceAndBearingView()
        {
            // Loads the markup-defined elements.
            this.InitializeComponent();
        }
    }
}
