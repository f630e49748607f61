// Stands in for Telerik.Windows.Controls.RadRibbonButton of Telerik UI for WPF: a ribbon button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonButton : RadButton
    {
        public static readonly DependencyProperty SmallImageProperty =
            DependencyProperty.Register("SmallImage", typeof(System.Windows.Media.ImageSource), typeof(RadRibbonButton), new PropertyMetadata(null));

        public System.Windows.Media.ImageSource SmallImage
        {
            get => (System.Windows.Media.ImageSource)this.GetValue(SmallImageProperty);
            set => this.SetValue(SmallImageProperty, value);
        }
    }
}
