/*
 * Code-behind for a WPF user control that only loads its XAML-defined content when constructed.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.Views
{
    /// <summary>
    /// Interaction logic for PointToPointActivityView.xaml
    /// </summary>
    public partial class PointToPointActivityView : UserControl
    {
        public PointToPointActivityView()
        {
            InitializeComponent();
        }
    }
}
