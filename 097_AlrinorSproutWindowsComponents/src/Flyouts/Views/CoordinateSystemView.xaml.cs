/*
 * Code-behind for a WPF user control declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class CoordinateSystemView : UserControl {
        public CoordinateSystemView() {
            // Builds the visual tree from the XAML markup.
            InitializeComponent();
        }
    }
}
