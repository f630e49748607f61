/*
 * Code-behind for the camera flight orbit view point item view; it only builds the control from
 * its XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.Views
{
    /// <summary>
    /// Interaction logic for CameraFlightOrbitViewPointItemView.xaml
    /// </summary>
    public partial class CameraFlightOrbitViewPointItemView : UserControl
    {
        public CameraFlightOrbitViewPointItemView()
        {         
            InitializeComponent();
        }
    }
}
