/*
 * WPF user control code-behind that only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.Views
{
    public partial class CameraFlightByViewPointsItemView : UserControl
    {
        public CameraFlightByViewPointsItemView()
        {
            // Without this call the control would show no content.
            this.InitializeComponent();
        }

    }
}
