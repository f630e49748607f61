/*
 * Code-behind for a WPF user control whose layout comes from its paired XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.Views
{
    public partial class IntersectionBearingsMethodView : UserControl
    {
        public IntersectionBearingsMethodView()
        {
            // Builds the XAML-declared content.
            this.InitializeComponent();
        }
    }
}
