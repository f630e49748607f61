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
        /// <summary>
        /// Gets the texts of the item and its parents, from the root, joined by the tree's path separator.
        /// </summary>
        public string FullPath
        {
            get
            {
                var texts = new System.Collections.Generic.List<string> { RadTreeView.GetItemText(this) };
                var parent = ItemsControl.ItemsControlFromItemContainer(this);
                for (; parent is TreeViewItem item; parent = ItemsControl.ItemsControlFromItemContainer(parent))
                {
                    texts.Insert(0, RadTreeView.GetItemText(item));
                }

                return string.Join((parent as RadTreeView)?.PathSeparator ?? "\\", texts);
            }
        }

        /// <summary>
        /// Raised when the item becomes selected.
        /// </summary>
        public new event System.EventHandler<RadRoutedEventArgs> Selected;

        /// <summary>
        /// Gets the tree that holds the item.
        /// </summary>
        public RadTreeView ParentTreeView
        {
            get
            {
                var parent = ItemsControl.ItemsControlFromItemContainer(this);
                while (parent is TreeViewItem)
                {
                    parent = ItemsControl.ItemsControlFromItemContainer(parent);
                }

                return parent as RadTreeView;
            }
        }

        /// <summary>
        /// Gets the item that holds this one; null for a root item.
        /// </summary>
        public RadTreeViewItem ParentItem => ItemsControl.ItemsControlFromItemContainer(this) as RadTreeViewItem;

        public int Index => ItemsControl.ItemsControlFromItemContainer(this)?.ItemContainerGenerator.IndexFromContainer(this) ?? -1;

        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);
            this.Selected?.Invoke(this, new RadRoutedEventArgs(e.RoutedEvent, this));
        }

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
