/*
 * WPF user control code-behind adding nothing beyond its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views {
    public partial class RoadElementsFlyoutView : UserControl {
        public RoadElementsFlyoutView() {
            // Instantiates the markup so the control has visible content.
            InitializeComponent();
        }
    }
}
