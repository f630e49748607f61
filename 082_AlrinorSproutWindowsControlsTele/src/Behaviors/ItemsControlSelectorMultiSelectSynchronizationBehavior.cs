namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls.Primitives;

    /// <summary>
    /// This behavior synchronizes the selection of a Telerik <i>ItemsControlSelector</i> with a source collection 
    /// </summary>
    public class ItemsControlSelectorMultiSelectSynchronizationBehavior : Behavior<ItemsControlSelector>
    {
        #region Static Fields

        /// <summary>
        /// DependencyProperty for associating the <i>EnsureSelection</i> property.
        /// </summary>
        public static readonly DependencyProperty EnsureSelectionProperty =
            DependencyProperty.Register(
                "EnsureSelection",
                typeof(bool),
                typeof(ItemsControlSelectorMultiSelectSynchronizationBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// DependencyProperty for associating the <i>SelectedItems</i> property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(
                "SelectedItems",
                typeof(IList),
                typeof(ItemsControlSelectorMultiSelectSynchronizationBehavior),
                new PropertyMetadata(OnSelectedItemsPropertyChanged));

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the selection should be ensured.
        /// </summary>
        public bool EnsureSelection
        {
            get => (bool)GetValue(EnsureSelectionProperty);

            set => SetValue(EnsureSelectionProperty, value);
        }

        /// <summary>
        /// Gets or sets a target collection which will be synchronized with the selection. Additionally changes on this collection will be reflected on the selection.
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

            // Clearing first makes the control's selection an exact copy of the bound list, so
            // items removed from the bound list are deselected as well.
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

            // The snapshot taken by ToList keeps the loop from reading the control's live
            // selection while the target's own change handlers may run.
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
            // Only the control side is hooked here; the bound list is hooked when SelectedItems is
            // set.
            this.AssociatedObject.SelectionChanged += this.OnControlCollectionChanged;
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

        private static void OnSelectedItemsPropertyChanged(
            DependencyObject target,
            DependencyPropertyChangedEventArgs args)
        {
            // The replaced list is unhooked, so only the new collection pushes its changes into
            // the control.
            if (args.OldValue is INotifyCollectionChanged oldSelectionCollection)
            {
                oldSelectionCollection.CollectionChanged -=
                    ((ItemsControlSelectorMultiSelectSynchronizationBehavior)target).ContextSelectedItemsCollectionChanged;
            }

            if (args.NewValue is INotifyCollectionChanged newSelectionCollection)
            {
                newSelectionCollection.CollectionChanged +=
                    ((ItemsControlSelectorMultiSelectSynchronizationBehavior)target).ContextSelectedItemsCollectionChanged;
            }
        }

        private void ContextSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handlers are detached while copying so that the writes into the control do not raise
            // SelectionChanged and copy the selection straight back.
            this.UnsubscribeFromEvents();

            TransferToSource(this.SelectedItems, this.AssociatedObject.SelectedItems);

            this.SubscribeToEvents();
        }

        private void OnControlCollectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The bound list is unhooked during the copy, otherwise each Clear and Add would
            // re-enter ContextSelectedItemsCollectionChanged.
            this.UnsubscribeFromEvents();

            TransferToTarget(this.AssociatedObject.SelectedItems, this.SelectedItems);

            this.SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            this.AssociatedObject.SelectionChanged += this.OnControlCollectionChanged;

            // A plain IList without change notification is still written to, but changes made to
            // it are never pushed back to the control.
            if (this.SelectedItems is INotifyCollectionChanged selectedItemsCollection)
            {
                selectedItemsCollection.CollectionChanged += this.ContextSelectedItemsCollectionChanged;
            }
        }

        private void UnsubscribeFromEvents()
        {
            this.AssociatedObject.SelectionChanged -= this.OnControlCollectionChanged;

            if (this.SelectedItems is INotifyCollectionChanged selectedItemsCollection)
            {
                selectedItemsCollection.CollectionChanged -= this.ContextSelectedItemsCollectionChanged;
            }
        }

        #endregion
    }
}
