namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls;

    /// <summary>
    /// This behavior synchronizes the selection of a treeview its items source collection 
    /// </summary>
    public class RadTreeViewMultiSelectSynchronizationBehavior : Behavior<RadTreeView>
    {
        #region Static Fields

        /// <summary>
        /// DependencyProperty for associating the <i>SelectedItems</i> property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(
                "SelectedItems",
                typeof(IList),
                typeof(RadTreeViewMultiSelectSynchronizationBehavior),
                new PropertyMetadata(OnSelectedItemsPropertyChanged));

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a target collection which will be synchronized with the treeview selection. Additionally changes on this collection will be reflected on the treeview selection.
        /// </summary>
        public IList SelectedItems
        {
            get => GetValue(SelectedItemsProperty) as IList;

            set => SetValue(SelectedItemsProperty, value);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Synchronizes the target collection to the source collection.
        /// </summary>
        /// <param name="target">The target collection.</param>
        /// <param name="source">The source collection.</param>
        public static void TransferToSource(IList target, IList source)
        {
            if (source == null || target == null)
            {
                return;
            }

            // Clearing first keeps the tree's selection equal to the bound list, dropping items
            // that are no longer in it.
            source.Clear();

            foreach (var item in target)
            {
                source.Add(item);
            }
        }

        /// <summary>
        /// Synchronizes the source collection to the target collection.
        /// </summary>
        /// <param name="source">The source collection.</param>
        /// <param name="target">The target collection.</param>
        public static void TransferToTarget(IList source, IList target)
        {
            if (source == null || target == null)
            {
                return;
            }

            target.Clear();

            // The selection is copied with ToList before writing, so the loop does not run over
            // the tree's collection while target handlers fire.
            foreach (var item in source.Cast<object>().ToList())
            {
                target.Add(item);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the associated object property has been changed.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // The tree's own SelectedItems collection is watched, not SelectionChanged, so every
            // add or remove counts as a separate change.
            this.AssociatedObject.SelectedItems.CollectionChanged += this.SelectedItemsCollectionChanged;
        }

        /// <summary>
        /// Called when the behavior is being detached from the associated object.
        /// </summary>
        protected override void OnDetaching()
        {
            this.UnsubscribeFromEvents();
            base.OnDetaching();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The replaced list is unhooked and the new list is subscribed, so only the current list
        /// drives the tree's selection.
        /// </summary>
        private static void OnSelectedItemsPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs args)
        {
            if (args.OldValue is INotifyCollectionChanged oldSelectionCollection)
            {
                oldSelectionCollection.CollectionChanged -=
                    ((RadTreeViewMultiSelectSynchronizationBehavior)target).ContextSelectedItemsCollectionChanged;
            }

            if (args.NewValue is INotifyCollectionChanged newSelectionCollection)
            {
                newSelectionCollection.CollectionChanged +=
                    ((RadTreeViewMultiSelectSynchronizationBehavior)target).ContextSelectedItemsCollectionChanged;
            }
        }

        private void ContextSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handlers come off during the copy so the Clear and Add calls on the tree do not echo
            // back into the bound list.
            this.UnsubscribeFromEvents();

            TransferToSource(this.SelectedItems, this.AssociatedObject.SelectedItems);

            this.SubscribeToEvents();
        }

        private void SelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The bound list is unhooked while it is rewritten, so its own CollectionChanged does
            // not start the copy in the other direction.
            this.UnsubscribeFromEvents();

            TransferToTarget(this.AssociatedObject.SelectedItems, this.SelectedItems);

            this.SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            this.AssociatedObject.SelectedItems.CollectionChanged += this.SelectedItemsCollectionChanged;

            if (this.SelectedItems is INotifyCollectionChanged selectedItemsCollection)
            {
                selectedItemsCollection.CollectionChanged += this.ContextSelectedItemsCollectionChanged;
            }
        }

        private void UnsubscribeFromEvents()
        {
            this.AssociatedObject.SelectedItems.CollectionChanged -= this.SelectedItemsCollectionChanged;

            if (this.SelectedItems is INotifyCollectionChanged selectedItemsCollection)
            {
                selectedItemsCollection.CollectionChanged -= this.ContextSelectedItemsCollectionChanged;
            }
        }

        #endregion
    }
}
