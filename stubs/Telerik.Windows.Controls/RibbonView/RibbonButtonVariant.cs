// Stands in for Telerik.Windows.Controls.RibbonButtonVariant of Telerik UI for WPF: the drop-down content a ribbon drop-down button shows.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public class RibbonButtonVariant : DependencyObject
    {
        public static readonly DependencyProperty DropDownContentProperty =
            DependencyProperty.Register("DropDownContent", typeof(object), typeof(RibbonButtonVariant), new PropertyMetadata(null));

        public object DropDownContent
        {
            get => this.GetValue(DropDownContentProperty);
            set => this.SetValue(DropDownContentProperty, value);
        }
    }
}
