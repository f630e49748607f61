// Stands in for Telerik.Windows.Controls.RadTreeViewItem of Telerik UI for WPF: one node of a RadTreeView, with Telerik-style expand and collapse hooks.
using Telerik.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTreeViewItem : TreeViewItem
    {
        protected override void OnExpanded(RoutedEventArgs e)
        {
            base.OnExpanded(e);
            this.OnExpanded(new RadRoutedEventArgs(e.RoutedEvent, this));
        }

        protected override void OnCollapsed(RoutedEventArgs e)
        {
            base.OnCollapsed(e);
            this.OnCollapsed(new RadRoutedEventArgs(e.RoutedEvent, this));
        }

        protected virtual void OnExpanded(RadRoutedEventArgs e)
        {
        }

        protected virtual void OnCollapsed(RadRoutedEventArgs e)
        {
        }
    }
}
