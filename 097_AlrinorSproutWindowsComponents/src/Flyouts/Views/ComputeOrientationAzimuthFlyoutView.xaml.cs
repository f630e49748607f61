/*
 * WPF user control code-behind; its content is defined entirely in paired XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class ComputeOrientationAzimuthFlyoutView : UserControl {
        public ComputeOrientationAzimuthFlyoutView() {
            // Loads the XAML markup; without it the control renders empty.
            InitializeComponent();
        }
    }
}
