// Stands in for the path members of Telerik.Windows.Controls.RadTreeView of Telerik UI for WPF: finding, expanding and showing nodes by a path of node texts.
using System;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public partial class RadTreeView
    {
        /// <summary>
        /// Finds the container of an item at any depth among the generated containers.
        /// </summary>
        public RadTreeViewItem ContainerFromItemRecursive(object item)
        {
            return FindContainer(this, item);
        }

        /// <summary>
        /// Expands every node along the path and returns the last one; null when a part of the path is not found.
        /// </summary>
        public RadTreeViewItem ExpandItemByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            ItemsControl parent = this;
            RadTreeViewItem container = null;
            foreach (var part in path.Split(new[] { this.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                container = null;
                parent.UpdateLayout();
                foreach (var item in parent.Items)
                {
                    var candidate = item as RadTreeViewItem ?? parent.ItemContainerGenerator.ContainerFromItem(item) as RadTreeViewItem;
                    if (candidate != null && string.Equals(GetItemText(candidate), part, StringComparison.OrdinalIgnoreCase))
                    {
                        container = candidate;
                        break;
                    }
                }

                if (container == null)
                {
                    return null;
                }

                container.IsExpanded = true;
                container.UpdateLayout();
                parent = container;
            }

            return container;
        }

        /// <summary>
        /// Expands the path and scrolls its last node into view.
        /// </summary>
        public void BringPathIntoView(string path)
        {
            this.ExpandItemByPath(path)?.BringIntoView();
        }

        /// <summary>
        /// The text that names a node in a path: its header, else its item, as SelectPath reads it.
        /// </summary>
        internal static string GetItemText(TreeViewItem node)
        {
            return Convert.ToString(node.Header ?? node.DataContext);
        }

        private static RadTreeViewItem FindContainer(ItemsControl parent, object item)
        {
            if (parent.ItemContainerGenerator.ContainerFromItem(item) is RadTreeViewItem direct)
            {
                return direct;
            }

            foreach (var child in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(child) is RadTreeViewItem container)
                {
                    var found = FindContainer(container, item);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }
    }
}
