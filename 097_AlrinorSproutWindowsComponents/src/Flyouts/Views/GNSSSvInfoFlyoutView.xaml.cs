/*
 * WPF user control code-behind; all content comes from XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class GNSSSvInfoFlyoutView : UserControl {
        public GNSSSvInfoFlyoutView() {
            // Loads the XAML-declared content and named elements.
            InitializeComponent();
        }
    }
}
