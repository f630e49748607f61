/*
 * Code-behind for the surface-to-point volume view; it only loads its XAML components.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Pcl.Views
{
    public partial class SurfaceToPointVolumeView : UserControl
    {
        public SurfaceToPointVolumeView()
        {
            InitializeComponent();
        }
    }
}
