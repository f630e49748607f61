// Stands in for Telerik.Windows.Controls.RadContextMenu of Telerik UI for WPF: a context menu with Telerik-style loaded and closed hooks.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadContextMenu : ContextMenu
    {
        public RadContextMenu()
        {
            this.Loaded += (sender, e) => this.OnLoaded(e);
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
