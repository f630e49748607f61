/*
 * Selects the first item of a RadGridView whenever the grid loads or its item collection changes
 * while nothing is selected. Both events go to one handler. That handler hands the selection to
 * the application dispatcher and uses a flag so that only one pending selection is queued at a
 * time.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridSelectFirstBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// True from the moment a deferred selection is queued until it runs, so repeated
        /// collection changes in between add no further work items.
        /// </summary>
        private bool isSelecting;

        protected override void OnAttached()
        {
            // Handlers are hooked only when the grid and its Items exist, and OnDetaching checks
            // the same condition before unhooking.
            if (AssociatedObject?.Items != null)
            {
                AssociatedObject.Items.CollectionChanged += OnAssociatedObjectCollectionChanged;
                AssociatedObject.Loaded += OnAssociatedObjectCollectionChanged;
            }

            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject?.Items != null)
            {
                AssociatedObject.Loaded -= OnAssociatedObjectCollectionChanged;
                AssociatedObject.Items.CollectionChanged -= OnAssociatedObjectCollectionChanged;
            }

            base.OnDetaching();
        }

        private void OnAssociatedObjectCollectionChanged(object sender, EventArgs e)
        {
            if (isSelecting || AssociatedObject.SelectedItem != null)
            {
                return;
            }

            isSelecting = true;
            // The selection runs later at Normal priority, after the current change has been
            // processed. The check is repeated inside because a binding or the user may have
            // selected something meanwhile, and an empty grid is left unselected.
            Application.Current.Dispatcher.BeginInvoke(
                                        new Action(() =>
                                        {
                                            if (AssociatedObject.Items.Count > 0 && AssociatedObject.SelectedItem == null)
                                            {
                                                AssociatedObject.SelectedItem = AssociatedObject.Items[0];
                                            }

                                            // Cleared whatever the outcome, so the next load or
                                            // collection change can queue a new attempt.
                                            isSelecting = false;
                                        }),
                                        DispatcherPriority.Normal);
        }
    }
}
