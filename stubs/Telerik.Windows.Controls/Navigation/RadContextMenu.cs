// Stands in for Telerik.Windows.Controls.RadContextMenu of Telerik UI for WPF: a context menu with Telerik-style loaded and closed hooks.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadContextMenu : ContextMenu
    {
        public static readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu), new PropertyMetadata(null, OnContextMenuChanged));

        private UIElement clickedElement;

        public RadContextMenu()
        {
            this.Loaded += (sender, e) => this.OnLoaded(e);
            this.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((sender, e) => this.ItemClick?.Invoke(this, new RadRoutedEventArgs(e.RoutedEvent, e.OriginalSource))));
        }

        /// <summary>
        /// Raised before the menu opens on its element.
        /// </summary>
        public event Telerik.Windows.RadRoutedEventHandler Opening;

        /// <summary>
        /// Raised when one of the menu's items is clicked.
        /// </summary>
        public event System.EventHandler<RadRoutedEventArgs> ItemClick;

        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            return (RadContextMenu)element.GetValue(ContextMenuProperty);
        }

        public static void SetContextMenu(DependencyObject element, RadContextMenu value)
        {
            element.SetValue(ContextMenuProperty, value);
        }

        /// <summary>
        /// Gets the element of the given type under the right-click that opened the menu, or its nearest parent of that type.
        /// </summary>
        public T GetClickedElement<T>()
            where T : DependencyObject
        {
            for (DependencyObject element = this.clickedElement; element != null; element = System.Windows.Media.VisualTreeHelper.GetParent(element))
            {
                if (element is T found)
                {
                    return found;
                }
            }

            return null;
        }

        private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                element.ContextMenu = (ContextMenu)e.NewValue;
                if (e.OldValue == null && e.NewValue != null)
                {
                    element.ContextMenuOpening += OnElementContextMenuOpening;
                }
            }
        }

        private static void OnElementContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var menu = GetContextMenu((DependencyObject)sender);
            if (menu != null)
            {
                menu.clickedElement = e.OriginalSource as UIElement;
                menu.Opening?.Invoke(menu, new Telerik.Windows.RadRoutedEventArgs());
            }
        }

        protected virtual void OnLoaded(RoutedEventArgs e)
        {
        }

        protected override void OnClosed(RoutedEventArgs e)
        {
            base.OnClosed(e);
            this.OnClosed(new RadRoutedEventArgs(e.RoutedEvent, this));
        }

        protected virtual void OnClosed(RadRoutedEventArgs e)
        {
        }
    }
}
