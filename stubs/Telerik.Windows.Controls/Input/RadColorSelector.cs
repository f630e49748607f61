// Stands in for Telerik.Windows.Controls.RadColorSelector of Telerik UI for WPF: a colour selector.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadColorSelector : Control
    {
        public static readonly System.Windows.DependencyProperty SelectedColorProperty =
            System.Windows.DependencyProperty.Register("SelectedColor", typeof(System.Windows.Media.Color), typeof(RadColorSelector), new System.Windows.PropertyMetadata(System.Windows.Media.Colors.Black));

        public System.Windows.Media.Color SelectedColor
        {
            get => (System.Windows.Media.Color)this.GetValue(SelectedColorProperty);
            set => this.SetValue(SelectedColorProperty, value);
        }
    }
}
