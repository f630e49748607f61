// Stands in for Telerik.Windows.Controls.RadTreeView of Telerik UI for WPF: a tree view whose SelectedItems follow the selected item, and that tells when it prepares a node container.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public partial class RadTreeView : System.Windows.Controls.TreeView
    {
        private readonly System.Collections.ObjectModel.ObservableCollection<object> selectedItems = new System.Collections.ObjectModel.ObservableCollection<object>();

        public System.Collections.ObjectModel.ObservableCollection<object> SelectedItems => this.selectedItems;

        public event System.EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

        protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            this.selectedItems.Clear();
            if (e.NewValue != null)
            {
                this.selectedItems.Add(e.NewValue);
            }

            base.OnSelectedItemChanged(e);
        }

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
