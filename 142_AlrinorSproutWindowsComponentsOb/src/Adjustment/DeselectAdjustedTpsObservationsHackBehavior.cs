/*
 * Keeps a Telerik grid's selected adjusted-observation rows in step with the project-wide
 * selection. When the grid loads, it deselects rows whose measurement is not in the global
 * selection, then subscribes to the global selection-change event. When the grid unloads, it
 * unsubscribes. While subscribed, each measurement leaving the global selection is also deselected
 * in the grid.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Alrinor.Sprout.Dom;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed class DeselectAdjustedTpsObservationsHackBehavior : Behavior<GridViewDataControl>
    {
        protected override void OnAttached()
        {
            this.AssociatedObject.Loaded += this.AssociatedObjectLoaded;
            this.AssociatedObject.Unloaded += this.AssociatedObjectUnloaded;
            base.OnAttached();
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Rows to drop are collected first and removed afterwards, because removing from
            // SelectedItems while enumerating it would change the collection inside the loop.
            var deselectList = new List<object>();
            foreach (var observationResult in this.AssociatedObject.SelectedItems.OfType<AdjustedTpsObservationsViewModel>())
            {
                var measurement = observationResult.DomainObject as IMeasurement;
                // Rows not backed by a measurement stay selected.
                if (measurement == null)
                {
                    continue;
                }
                if (ActiveProjectSelectionManager.Instance.SelectedEntities.OfType<IMeasurement>().Contains(measurement))
                {
                    continue;
                }
                deselectList.Add(observationResult);
            }

            foreach (var item in deselectList)
            {
                this.AssociatedObject.SelectedItems.Remove(item);
            }

            // The handler is attached on load and detached on unload, so the static event
            // references this behavior only while the grid is loaded.
            ActiveProjectSelectionManager.SelectionChanged += InstanceSelectionChanged;
        }

        private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            ActiveProjectSelectionManager.SelectionChanged -= InstanceSelectionChanged;
        }

        private void InstanceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var item in e.RemovedItems.Where(i => (i.Entity is IMeasurement)))
            {
                var adjResult = (IMeasurement)item.Entity;
                // Only the first selected row matching each removed measurement is deselected, and
                // entities added to the global selection are not mirrored into the grid.
                var observationResult = this.AssociatedObject.SelectedItems.OfType<AdjustedTpsObservationsViewModel>().FirstOrDefault(o => object.Equals(o.DomainObject, adjResult));
                if (observationResult == null)
                {
                    continue;
                }
                this.AssociatedObject.SelectedItems.Remove(observationResult);
            }
        }
    }
}
