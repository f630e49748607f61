/*
 * Code-behind for the volume window view; it only loads its XAML-defined components.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Pcl.Views
{
    public partial class VolumeWindowView : UserControl
    {
        public VolumeWindowView()
        {
            InitializeComponent();
        }
    }
}
