/*
 * Code-behind for the forward intersection view, a WPF user control whose constructor only loads
 * the content defined in its XAML.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.Views
{
    /// <summary>
    /// Interaction logic for ComputeForwardIntersectionView.xaml
    /// </summary>
    public partial class ComputeForwardIntersectionView : UserControl
    {
        public ComputeForwardIntersectionView()
        {
            InitializeComponent();
        }
    }
}
