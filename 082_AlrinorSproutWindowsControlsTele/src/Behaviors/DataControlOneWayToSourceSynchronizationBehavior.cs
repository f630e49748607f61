using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    /// <summary>
    /// Mirrors the control's selection into the bound SelectedItems list, one way only; changes
    /// made to that list never reach the control. It also publishes the control's item collection
    /// through Items.
    /// </summary>
    public class DataControlOneWayToSourceSynchronizationBehavior : Behavior<DataControl>
    {
        /// <summary>
        /// Identifies the SelectedItems dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
            "SelectedItems", typeof(IList), typeof(DataControlOneWayToSourceSynchronizationBehavior));

        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            "Items", typeof(IList), typeof(DataControlOneWayToSourceSynchronizationBehavior));

        /// <summary>
        /// Gets or sets the SelectedItems.
        /// </summary>
        /// <value>The SelectedItems.</value>
        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public IList Items
        {
            get { return (IList)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
        protected override void OnAttached()
        {
            AssociatedObject.SelectedItems.CollectionChanged += SelectedItemsCollectionChanged;
            // Items is set once at attach time. If the control's item collection is later
            // replaced, the new one is not published.
            SetValue(ItemsProperty, AssociatedObject.Items);
            base.OnAttached();
        }

        /// <summary>
        /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>Override this to unhook functionality from the AssociatedObject.</remarks>
        protected override void OnDetaching()
        {
            AssociatedObject.SelectedItems.CollectionChanged -= SelectedItemsCollectionChanged;
            base.OnDetaching();
        }

        private void SelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // With no list bound, changes are dropped. A list bound later receives only subsequent
            // changes and is not fully filled until a Reset, Replace or Move rebuilds it.
            var selectedItemsList = SelectedItems;

            if (selectedItemsList == null)
            {
                return;
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems)
                    {
                        selectedItemsList.Add(item);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                    {
                        selectedItemsList.Remove(item);
                    }

                    break;
                // Reset, Replace and Move rebuild the whole list from the control's current
                // selection instead of applying the change.
                default:

                    // This is currently not so efficient as it possible could be.
                    selectedItemsList.Clear();
                    foreach (var item in AssociatedObject.SelectedItems)
                    {
                        selectedItemsList.Add(item);
                    }
                    break;
            }
        }
    }
}
