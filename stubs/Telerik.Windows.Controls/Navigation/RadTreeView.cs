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

        /// <summary>
        /// Raised after the selection changed, with the items that left and joined it.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Raised once the containers of the root items have been generated.
        /// </summary>
        public event System.EventHandler RootNodesPrepared;

        /// <summary>
        /// Gets or sets the selected item; setting it selects the item's container.
        /// </summary>
        public new object SelectedItem
        {
            get => base.SelectedItem;
            set
            {
                if (this.ItemContainerGenerator.ContainerFromItem(value) is TreeViewItem container)
                {
                    container.IsSelected = true;
                }
            }
        }

        protected override DependencyObject GetContainerForItemOverride() => new RadTreeViewItem();

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            this.selectedItems.Clear();
            if (e.NewValue != null)
            {
                this.selectedItems.Add(e.NewValue);
            }

            base.OnSelectedItemChanged(e);
            this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, e.OldValue != null ? new[] { e.OldValue } : new object[0], e.NewValue != null ? new[] { e.NewValue } : new object[0]));
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            this.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                if (this.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    this.RootNodesPrepared?.Invoke(this, System.EventArgs.Empty);
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);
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
