/*
 * Copies a Telerik ItemsControlSelector's selection into a bound list, in one direction only. Each
 * SelectionChanged removes the deselected items from the list and adds the newly selected ones.
 * Changes made directly to the list never reach the control.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls.Primitives;

    public class ItemsControlSelectorOneWayToSourceSynchronizationBehavior : Behavior<ItemsControlSelector>
    {
        #region Static Fields

        /// <summary>
        /// No change callback: a new list is used from the next selection change on, without first
        /// being filled with the current selection.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(
                "SelectedItems",
                typeof(IList),
                typeof(ItemsControlSelectorOneWayToSourceSynchronizationBehavior));

        #endregion

        #region Public Properties

        public IList SelectedItems
        {
            get => (IList)this.GetValue(SelectedItemsProperty);

            set => this.SetValue(SelectedItemsProperty, value);
        }

        #endregion

        #region Methods

        protected override void OnAttached()
        {
            this.AssociatedObject.SelectionChanged += this.OnSelectionChanged;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.SelectionChanged -= this.OnSelectionChanged;
            base.OnDetaching();
        }

        #endregion

        #region Private Methods

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Read on every event, so the currently bound list is always the one updated.
            var targetCollection = this.SelectedItems;

            if (targetCollection == null)
            {
                return;
            }

            // Removals run before additions, so an item that appears in both sets ends up in the
            // list.
            if (e.RemovedItems != null)
            {
                foreach (var removedItem in e.RemovedItems)
                {
                    targetCollection.Remove(removedItem);
                }
            }

            if (e.AddedItems != null)
            {
                foreach (var addedItem in e.AddedItems)
                {
                    // Add does not check for an existing entry, so the list matches the selection
                    // only if it matched when it was bound.
                    targetCollection.Add(addedItem);
                }
            }
        }

        #endregion
    }
}
