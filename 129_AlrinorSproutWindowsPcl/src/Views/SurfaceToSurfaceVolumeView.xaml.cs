/*
 * Code-behind for the surface-to-surface volume view; it only loads its XAML-defined components.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Pcl.Views
{
    public partial class SurfaceToSurfaceVolumeView : UserControl
    {
        public SurfaceToSurfaceVolumeView()
        {
            InitializeComponent();
        }
    }
}
