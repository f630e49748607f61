/*
 * Keeps a grid's own selected-items list and a bound observable collection holding the same items,
 * in both directions. OnSelectedItemsChanged moves the change subscription whenever a new
 * collection is assigned, and OnAttached subscribes to both lists. When either list changes, its
 * handler drops both subscriptions, replaces the other list's whole contents with the changed
 * list's items, and subscribes again, so the copy is not echoed back as a new change.
 */
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Caliburn.Micro;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class GridMultiSelectSynchronizationBehavior : Behavior<GridViewDataControl>
    {
        /// <summary>
        /// Assigning a new collection only moves the subscription; its items reach the grid when
        /// one side next changes.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
            nameof(SelectedItems), typeof(IObservableCollection<object>), typeof(GridMultiSelectSynchronizationBehavior), new PropertyMetadata(OnSelectedItemsChanged));

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "It's a dependency property!")]
        public IObservableCollection<object> SelectedItems
        {
            get { return (IObservableCollection<object>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        private GridViewDataControl DataGrid => AssociatedObject;

        /// <summary>
        /// Despite the parameter names, this copies from the bound collection into the grid's list:
        /// the grid list is cleared and refilled in order, so bound {A, B} leaves the grid with
        /// exactly {A, B}. A null on either side does nothing.
        /// </summary>
        public static void TransferToSource(IObservableCollection<object> target, System.Collections.IList source)
        {
            if (target == null || source == null)
                return;

            source.Clear();
            foreach (object item in target.ToArray())
                source.Add(item);
        }

        /// <summary>
        /// Copies the grid's selection into the bound collection by clearing it and adding all
        /// items as one range; a null on either side leaves both untouched.
        /// </summary>
        public static void TransferToTarget(System.Collections.IList source, IObservableCollection<object> target)
        {
            if (source == null || target == null)
                return;

            target.Clear();
            target.AddRange(source.Cast<object>().ToArray());
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // Removing first keeps the bound collection from holding this handler twice, because
            // OnSelectedItemsChanged may have subscribed it before the behavior was attached.
            UnsubscribeFromEvents();
            SubscribeToEvents();
        }

        /// <summary>
        /// Runs for every value assigned to SelectedItems, even before attachment; null old or new
        /// values are skipped.
        /// </summary>
        private static void OnSelectedItemsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var behavior = sender as GridMultiSelectSynchronizationBehavior;
            if (behavior == null)
                return;

            var oldItems = e.OldValue as IObservableCollection<object>;
            if (oldItems != null)
                oldItems.CollectionChanged -= behavior.OnSelectedItemsCollectionChanged;

            var newItems = e.NewValue as IObservableCollection<object>;
            if (newItems != null)
                newItems.CollectionChanged += behavior.OnSelectedItemsCollectionChanged;
        }

        private void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (DataGrid == null)
                return;

            // Without this, refilling the grid list would fire
            // OnDataGridSelectedItemsCollectionChanged and copy the half-filled grid list back
            // into the bound collection.
            UnsubscribeFromEvents();
            TransferToSource(SelectedItems, DataGrid.SelectedItems);
            SubscribeToEvents();
        }

        private void OnDataGridSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (DataGrid == null)
                return;

            // Same guard in the other direction: clearing the bound collection would otherwise
            // copy the empty collection back into the grid and wipe its selection.
            UnsubscribeFromEvents();
            TransferToTarget(DataGrid.SelectedItems, SelectedItems);
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            // DataGrid is AssociatedObject, so before attachment it is null and only the bound
            // side is handled.
            if (DataGrid != null)
                DataGrid.SelectedItems.CollectionChanged += OnDataGridSelectedItemsCollectionChanged;

            IObservableCollection<object> items = SelectedItems;
            if (items != null)
                items.CollectionChanged += OnSelectedItemsCollectionChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (DataGrid != null)
                DataGrid.SelectedItems.CollectionChanged -= OnDataGridSelectedItemsCollectionChanged;

            IObservableCollection<object> items = SelectedItems;
            if (items != null)
                items.CollectionChanged -= OnSelectedItemsCollectionChanged;
        }
    }
}
