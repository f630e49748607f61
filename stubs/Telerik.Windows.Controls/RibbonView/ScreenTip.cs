// Stands in for Telerik.Windows.Controls.ScreenTip of Telerik UI for WPF: the attached title and description of a ribbon control's tooltip.
using System.Windows;

namespace Telerik.Windows.Controls
{
    public static class ScreenTip
    {
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.RegisterAttached("Description", typeof(string), typeof(ScreenTip), new PropertyMetadata(null));

        public static string GetDescription(DependencyObject element)
        {
            return (string)element.GetValue(DescriptionProperty);
        }

        public static void SetDescription(DependencyObject element, string value)
        {
            element.SetValue(DescriptionProperty, value);
        }
    }
}
