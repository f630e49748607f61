/*
 * Code-behind for a WPF user control whose layout lives in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class EditGeometricPpmFlyoutView : UserControl {
        public EditGeometricPpmFlyoutView() {
            // Must run first so named XAML elements exist.
            InitializeComponent();
        }
    }
}
