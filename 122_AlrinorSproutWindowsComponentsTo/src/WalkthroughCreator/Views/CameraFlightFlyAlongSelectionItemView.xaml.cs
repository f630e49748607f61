/*
 * Code-behind for the camera flight fly-along selection item view; it only builds the control from
 * its XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.Views
{
    /// <summary>
    /// Interaction logic for CameraFlightFlyAlongSelectionItemView.xaml
    /// </summary>
    public partial class CameraFlightFlyAlongSelectionItemView : UserControl
    {
        public CameraFlightFlyAlongSelectionItemView()
        {
            InitializeComponent();
        }
    }
}
