// Stands in for Telerik.Windows.Controls.RadTreeViewItem of Telerik UI for WPF: one node of a RadTreeView, with Telerik-style expand and collapse hooks.
using Telerik.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTreeViewItem : TreeViewItem
    {
        /// <summary>
        /// Gets the depth of the item: 0 for a root item.
        /// </summary>
        public int Level
        {
            get
            {
                var level = 0;
                for (var parent = ItemsControl.ItemsControlFromItemContainer(this); parent is TreeViewItem; parent = ItemsControl.ItemsControlFromItemContainer(parent))
                {
                    level++;
                }

                return level;
            }
        }

        /// <summary>
        /// Gets the position of the item among its siblings.
        /// </summary>
        public int Index => ItemsControl.ItemsControlFromItemContainer(this)?.ItemContainerGenerator.IndexFromContainer(this) ?? -1;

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
