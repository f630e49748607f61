/*
 * Clears a grid's selected items on any change to its filter descriptor collection, whether a
 * filter is added, removed or replaced.
 */
using System.Collections.Specialized;
using System.Windows.Interactivity;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridClearSelectionOnFilterBehavior : Behavior<GridViewDataControl>
    {
        protected override void OnAttached()
        {
            AssociatedObject.FilterDescriptors.CollectionChanged += FilterDescriptors_CollectionChanged;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.FilterDescriptors.CollectionChanged -= FilterDescriptors_CollectionChanged;

            base.OnDetaching();
        }

        private void FilterDescriptors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The null-conditional skips the clear if the behavior has no associated object when
            // the event fires.
            AssociatedObject?.SelectedItems.Clear();
        }
    }
}
