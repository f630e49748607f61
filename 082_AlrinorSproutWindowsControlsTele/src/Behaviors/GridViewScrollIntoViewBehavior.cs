/*
 * Keeps the selected item of a grid visible by scrolling to it after each selection change. It
 * also scrolls after item collection changes when ScrollOnItemsCollectionChanged is set.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;


namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridViewScrollIntoViewBehavior : Behavior<GridViewDataControl>
    {
        /// <summary>
        /// Read only in OnAttached and OnDetaching, so it must be set before the behavior is
        /// attached.
        /// </summary>
        public bool ScrollOnItemsCollectionChanged { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += OnSelectionChanged;

            if (ScrollOnItemsCollectionChanged)
            {
                AssociatedObject.Items.CollectionChanged += OnItemsCollectionChanged;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SelectionChanged -= OnSelectionChanged;

            if (ScrollOnItemsCollectionChanged)
            {
                AssociatedObject.Items.CollectionChanged -= OnItemsCollectionChanged;
            }
        }

        private static void ScrollIntoView(GridViewDataControl gridViewDataControl)
        {
            if (gridViewDataControl?.SelectedItem == null)
                return;

            // Deferred to the dispatcher so the selection and the items have settled before the
            // grid scrolls.
            gridViewDataControl.Dispatcher.BeginInvoke((Action)(() =>
            {
                // Layout is updated first so row positions are current when ScrollIntoView runs.
                gridViewDataControl.UpdateLayout();
                if (gridViewDataControl.SelectedItem != null)
                {
                    // With several rows selected, the grid scrolls to the last one in
                    // SelectedItems and falls back to SelectedItem.
                    gridViewDataControl.ScrollIntoView(gridViewDataControl.SelectedItems?.LastOrDefault() ??
                                                       gridViewDataControl.SelectedItem);
                }
            }));
        }

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ScrollIntoView(AssociatedObject);
        }

        private void OnSelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            ScrollIntoView(sender as GridViewDataControl);
        }
    }
}
