/*
 * Code-behind for the camera flight look-around view point item view; it only builds the control
 * from its XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.Views
{
    /// <summary>
    /// Interaction logic for CameraFlightLookAroundViewPointItemView.xaml
    /// </summary>
    public partial class CameraFlightLookAroundViewPointItemView : UserControl
    {
        public CameraFlightLookAroundViewPointItemView()
        {
            InitializeComponent();
        }
    }
}
