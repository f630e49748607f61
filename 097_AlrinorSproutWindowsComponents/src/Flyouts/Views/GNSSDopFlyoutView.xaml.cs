/*
 * WPF user control code-behind; it adds no logic beyond construction.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class GNSSDopFlyoutView : UserControl {
        public GNSSDopFlyoutView() {
            // Loads the markup into this control.
            InitializeComponent();
        }
    }
}
