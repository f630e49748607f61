/*
 * Code-behind for a WPF user control whose only work is loading its XAML layout on construction.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.Traverse.Views
{
    /// <summary>
    /// TraversePointDirectionView.xaml 的交互逻辑
    /// </summary>
    public partial class TraversePointDirectionView : UserControl
    {
        public TraversePointDirectionView()
        {
            // Without this call the control's XAML content is never built.
            InitializeComponent();
        }
    }
}
