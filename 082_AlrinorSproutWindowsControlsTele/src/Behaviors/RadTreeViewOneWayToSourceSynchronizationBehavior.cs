/*
 * Pushes a RadTreeView's selection changes into a bound list, one way. Deselected items are
 * removed and newly selected items are added. The list is never read back into the tree.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;

    using global::Telerik.Windows.Controls;

    public class RadTreeViewOneWayToSourceSynchronizationBehavior : Behavior<RadTreeView>
    {
        #region Static Fields

        /// <summary>
        /// Registered without metadata, so replacing the list triggers no resync; the new list
        /// receives only later changes.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register(
                "SelectedItems",
                typeof(IList),
                typeof(RadTreeViewOneWayToSourceSynchronizationBehavior));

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
            // The handler is hooked before base.OnAttached runs, and AssociatedObject is already
            // set at this point.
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
            // If no list is bound, selection changes are ignored, and the changes missed then are
            // never replayed.
            var targetCollection = this.SelectedItems;

            if (targetCollection == null)
            {
                return;
            }

            // Removing before adding keeps an item that is both deselected and reselected in one
            // event.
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
                    // Items are appended, so the list's order follows the order of selection, not
                    // the order of the tree.
                    targetCollection.Add(addedItem);
                }
            }
        }

        #endregion
    }
}
