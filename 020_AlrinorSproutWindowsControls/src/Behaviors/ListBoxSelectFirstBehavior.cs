using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Threading;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    ///     Selects the first item of a list box when no item is selected (i.e. a nice default)
    /// </summary>
    public class ListBoxSelectFirstBehavior : Behavior<ListBox>
    {
        /// <summary>
        /// Set while a deferred selection is queued, so a burst of collection changes queues only
        /// one call; cleared only when that call runs.
        /// </summary>
        private bool isSelecting;

        protected override void OnAttached()
        {
            // Items of a ListBox raises CollectionChanged for both ItemsSource and directly added
            // items; the null check covers a detached or missing object.
            var observable = AssociatedObject?.Items as INotifyCollectionChanged;
            if (observable != null)
            {
                observable.CollectionChanged += OnCollectionChanged;
            }

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            var observable = AssociatedObject?.Items as INotifyCollectionChanged;
            if (observable != null)
            {
                observable.CollectionChanged -= OnCollectionChanged;
            }
        }

        /// <summary>
        /// Runs once per collection change, so the selection is deferred until the change has
        /// finished.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!isSelecting && AssociatedObject.SelectedItem == null)
            {
                isSelecting = true;

                //System.Action.begin would create an issue in case new items are created after the current selection and we
                //are getting the SelectionChange notification.selected index will be shifted by 1 increment value (Bug#13080123)
                Application.Current.Dispatcher.BeginInvoke(new System.Action(OnItemsSourceChanged),
                    DispatcherPriority.Normal);
            }
        }

        private void OnItemsSourceChanged()
        {
            // Checked again because items may have been removed, or a selection made, between
            // queueing and running.
            if (AssociatedObject.Items.Count > 0 && AssociatedObject.SelectedItem == null)
            {
                AssociatedObject.SelectedItem = AssociatedObject.Items[0];
            }

            isSelecting = false;
        }
    }
}
