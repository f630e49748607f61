// Stands in for the selection-by-path and Unselected members of Telerik.Windows.Controls.RadTreeView of Telerik UI for WPF.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public partial class RadTreeView
    {
        public RadTreeView()
        {
            this.SelectedItemChanged += (sender, e) =>
            {
                if (e.OldValue != null)
                {
                    this.Unselected?.Invoke(this, new RadRoutedEventArgs(e.RoutedEvent, e.OldValue));
                }
            };
        }

        /// <summary>
        /// Raised when an item loses the selection.
        /// </summary>
        public event EventHandler<RadRoutedEventArgs> Unselected;

        /// <summary>
        /// The text that parts the levels of a path given to SelectPath.
        /// </summary>
        public string PathSeparator { get; set; } = "\\";

        /// <summary>
        /// Expands the nodes along the path, whose parts name the nodes level by level (by header, else
        /// by item text, case ignored), and selects the last one. Stops at the first part that no node names.
        /// </summary>
        public void SelectPath(string path)
        {
            ItemsControl parent = this;
            TreeViewItem node = null;
            foreach (string part in (path ?? string.Empty).Split(new[] { this.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                parent.ApplyTemplate();
                parent.UpdateLayout();
                TreeViewItem next = parent.Items.Cast<object>()
                    .Select(item => item as TreeViewItem ?? parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem)
                    .FirstOrDefault(item => item != null && string.Equals(Convert.ToString(item.Header ?? item.DataContext), part, StringComparison.OrdinalIgnoreCase));
                if (next == null)
                {
                    break;
                }

                node = next;
                node.IsExpanded = true;
                parent = node;
            }

            if (node != null)
            {
                node.IsSelected = true;
            }
        }
    }
}
