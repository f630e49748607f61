/*
 * Keeps the grid's selection of NetworkAdjustmentResultViewModel rows from exceeding the
 * adjustment results chosen in ActiveProjectSelectionManager; it only deselects rows and never
 * adds them. When the grid loads, it drops selected rows whose result is not among the manager's
 * selected entities, then listens to the manager's static SelectionChanged event. Each later
 * change deselects rows for results the manager removed. Unloading stops the listening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Windows.Components.Contracts;

using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed class DeselectAdjustementResultHackBehavior : System.Windows.Interactivity.Behavior<GridViewDataControl>
    {
        protected override void OnAttached()
        {
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.Unloaded += AssociatedObjectUnloaded;
            base.OnAttached();
        }

        private void AssociatedObjectLoaded(
            object sender, RoutedEventArgs e)
        {
            // Rows are gathered first and removed in a second loop, so SelectedItems is not
            // changed while the query over it is still being enumerated.
            var items =
            new List<object>();

            var selected_items = AssociatedObject.SelectedItems.OfType<NetworkAdjustmentResultViewModel>();
            foreach (var item in selected_items)
            {
                if (!ActiveProjectSelectionManager.Instance.SelectedEntities.OfType<AdjustmentResult>().Contains(item.AdjustmentResult))
                {
                    items.Add(item);
                }
            }

            foreach (var item in items)
            {
                AssociatedObject.SelectedItems.Remove(item);
            }

            // Subscribing on Loaded pairs with the unsubscribe in Unloaded, so the static event
            // holds the grid only while it is loaded.
            ActiveProjectSelectionManager.SelectionChanged +=
                   InstanceSelectionChanged;
        }

        private void AssociatedObjectUnloaded(
            object sender, RoutedEventArgs e)
        {
            ActiveProjectSelectionManager.SelectionChanged -=
                InstanceSelectionChanged;
        }

        private void InstanceSelectionChanged(
            object sender, SelectionChangedEventArgs e)
        {
            // Despite the name, these are entries the manager just deselected, limited to
            // adjustment results.
            var selectedItems =
                e.RemovedItems.Where(i => i.Entity is AdjustmentResult);
            var adjResult = default(AdjustmentResult);
            foreach (var item in selectedItems)
            {
                adjResult = item.Entity as AdjustmentResult;
                // Only the first matching row is removed per deselected result, so a second row
                // wrapping the same result stays selected.
                var selectedNetAdjItem = AssociatedObject.SelectedItems
                    .OfType<NetworkAdjustmentResultViewModel>()
                    .FirstOrDefault(a => object.Equals(a.AdjustmentResult, adjResult));
                if (selectedNetAdjItem != null)
                {
                    AssociatedObject.SelectedItems.Remove(selectedNetAdjItem);
                }
            }
        }
    }
}
