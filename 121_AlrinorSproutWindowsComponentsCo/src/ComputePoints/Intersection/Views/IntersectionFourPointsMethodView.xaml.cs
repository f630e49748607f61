/*
 * Code-behind for a WPF user control built entirely from its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.Views
{
    public partial class IntersectionFourPointsMethodView : UserControl
    {
        public IntersectionFourPointsMethodView()
        {
            // Instantiates the markup's elements.
            this.InitializeComponent();
        }
    }
}
