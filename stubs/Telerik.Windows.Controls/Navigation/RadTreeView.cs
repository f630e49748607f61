// Stands in for Telerik.Windows.Controls.RadTreeView of Telerik UI for WPF: a tree view with multiple selection.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadTreeView : TreeView
    {
        private readonly System.Collections.ObjectModel.ObservableCollection<object> selectedItems = new System.Collections.ObjectModel.ObservableCollection<object>();

        public System.Collections.ObjectModel.ObservableCollection<object> SelectedItems => this.selectedItems;

        public event System.EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

        protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is RadTreeViewItem treeViewItem)
            {
                this.ItemPrepared?.Invoke(this, new RadTreeViewItemPreparedEventArgs(treeViewItem));
            }
        }

        protected override bool IsItemItsOwnContainerOverride(object item) => item is RadTreeViewItem;
    }
}
