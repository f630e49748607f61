/*
 * Code-behind for a WPF user control; its layout lives in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Intersection.Views
{
    public partial class IntersectionTpsObservationsView : UserControl
    {
        public IntersectionTpsObservationsView()
        {
            // Builds the XAML-declared visuals.
            this.InitializeComponent();
        }
    }
}
