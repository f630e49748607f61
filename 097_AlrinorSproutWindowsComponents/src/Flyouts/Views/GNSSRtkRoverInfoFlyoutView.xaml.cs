/*
 * Code-behind for a WPF user control defined by its XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class GNSSRtkRoverInfoFlyoutView : UserControl {
        public GNSSRtkRoverInfoFlyoutView() {
            // Creates the markup's elements when the control is constructed.
            InitializeComponent();
        }
    }
}
