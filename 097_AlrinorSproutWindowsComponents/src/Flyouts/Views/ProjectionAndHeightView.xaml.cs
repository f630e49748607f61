/*
 * Code-behind for a WPF user control; its layout is in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class ProjectionAndHeightView : UserControl {
        public ProjectionAndHeightView() {
            // Without this call the control would display nothing.
            InitializeComponent();
        }
    }
}
