/*
 * Code-behind for the forward intersection flyout view, a WPF user control whose constructor only
 * loads the content defined in its XAML.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.Views
{
    /// <summary>
    /// Interaction logic for ComputeForwardIntersectionFlyoutView.xaml
    /// </summary>
    public partial class ComputeForwardIntersectionFlyoutView : UserControl
    {
        public ComputeForwardIntersectionFlyoutView()
        {
            InitializeComponent();
        }
    }
}
