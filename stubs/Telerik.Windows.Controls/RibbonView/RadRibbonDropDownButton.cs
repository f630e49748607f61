// Stands in for Telerik.Windows.Controls.RadRibbonDropDownButton of Telerik UI for WPF: a ribbon drop-down button.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadRibbonDropDownButton : RadDropDownButton
    {
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register("Size", typeof(RibbonView.ButtonSize), typeof(RadRibbonDropDownButton), new PropertyMetadata(RibbonView.ButtonSize.Large));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(RadRibbonDropDownButton), new PropertyMetadata(null));

        public static readonly DependencyProperty VariantProperty =
            DependencyProperty.Register("Variant", typeof(RibbonButtonVariant), typeof(RadRibbonDropDownButton), new PropertyMetadata(null));

        public RibbonView.ButtonSize Size
        {
            get => (RibbonView.ButtonSize)this.GetValue(SizeProperty);
            set => this.SetValue(SizeProperty, value);
        }

        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        // The variant's drop-down content is what the button opens.
        public RibbonButtonVariant Variant
        {
            get => (RibbonButtonVariant)this.GetValue(VariantProperty);
            set => this.SetValue(VariantProperty, value);
        }
    }
}
