/*
 * Selects a row just added to a RadGridView's items when no NodeViewModel among the items is
 * selected. The collection-changed handler passes the insert index to SetSelection. SetSelection
 * queues the selection on the application dispatcher at background priority, so it runs after the
 * current change has finished. The isSelecting flag allows only one queued selection at a time.
 */
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridSelectAddedItemBehavior :Behavior<RadGridView>
    {
        /// <summary>
        /// True from queuing until the queued work runs; adds arriving meanwhile are dropped, so of
        /// several quick adds only the first index is used.
        /// </summary>
        private bool isSelecting;

        protected override void OnAttached()
        {
            if(AssociatedObject?.Items != null)
            {
                AssociatedObject.Items.CollectionChanged += OnAssociatedObjectCollectionChanged;
            }

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            if(AssociatedObject?.Items != null)
            {
                AssociatedObject.Items.CollectionChanged -= OnAssociatedObjectCollectionChanged;
            }

            base.OnDetaching();
        }

        private void OnAssociatedObjectCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Select newly added item if none is selected.
            if(e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex != -1)
            {
                SetSelection(e.NewStartingIndex);
            }
        }

        private void SetSelection(int index)
        {
            if(isSelecting)
            {
                return;
            }

            isSelecting = true;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The index is checked again because items may be removed before the queued work
                // runs. Items that are not NodeViewModel never count as selected.
                if(index < AssociatedObject.Items.Count && !AssociatedObject.Items.OfType<NodeViewModel>().Any(x => x.IsSelected))
                {
                    AssociatedObject.SelectedItem = AssociatedObject.Items[index];
                }

                isSelecting = false;
            }), DispatcherPriority.Background);
        }
    }
}
