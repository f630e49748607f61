/*
 * Code-behind for a WPF user control whose visual tree is defined in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.Views
{
    public partial class IntersectionDistanceToDistanceMethodView : UserControl
    {
        public IntersectionDistanceToDistanceMethodView()
        {
            // Creates the controls described by the markup.
            this.InitializeComponent();
        }
    }
}
