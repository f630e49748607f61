/*
 * An items control for property rows that adds one extra element, a footer, for its template to
 * place after the items.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls
{
    public class PropertyGrid : ItemsControl
    {
        /// <summary>
        /// Any FrameworkElement may be set as the footer. When none is set it stays null.
        /// </summary>
        public static readonly DependencyProperty FooterProperty = DependencyProperty.Register("Footer", typeof(FrameworkElement), typeof(PropertyGrid), new PropertyMetadata(null));
        static PropertyGrid()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGrid), new FrameworkPropertyMetadata(typeof(PropertyGrid)));
        }

        public FrameworkElement Footer
        {
            get { return (FrameworkElement)GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }
    }
}
