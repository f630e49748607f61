/*
 * Replays each add, remove and reset of the attached control's selection onto whatever IList is
 * bound to SelectedItems, with the subscription lasting from attach to detach. Changes made to the
 * bound list never reach the control. Only changes that happen after attaching are mirrored, so
 * the bound list should start out matching the control's selection.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Synchronizes DataControl.SelectedItems with a DependencyProperty.
    /// This is a one-way behavior from RadDataControl.SelectedItems to a property.
    /// </summary>
    public class DataControlOneWayToSourceSynchronizationBehavior : Behavior<DataControl>
    {
        /// <summary>
        /// This is registered without a default or change callback, so binding a new list does not
        /// copy the current selection into it; only later changes arrive.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(IList), typeof(DataControlOneWayToSourceSynchronizationBehavior));

        public IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        protected override void OnAttached()
        {
            AssociatedObject.SelectedItems.CollectionChanged += SelectedItemsCollectionChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectedItems.CollectionChanged -= SelectedItemsCollectionChanged;
        }

        private void SelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes made while nothing is bound are dropped and not replayed once a list is
            // bound.
            if (SelectedItems == null)
                return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (object item in e.NewItems)
                        {
                            SelectedItems.Add(item);
                        }
                        break;
                    }
                // Moves and replacements leave the bound list as it is.
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        // IList.Remove drops only the first equal entry, so each removed item
                        // takes one matching entry out of the bound list.
                        foreach (object item in e.OldItems)
                            SelectedItems.Remove(item);
                        break;
                    }
                // Reset clears the bound list entirely; a reset carries no items, so anything the
                // control still holds afterward is not copied back here.
                case NotifyCollectionChangedAction.Reset:
                    {
                        SelectedItems.Clear();
                        break;
                    }
            }
        }
    }
}
