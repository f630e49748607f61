/*
 * Keeps a RadGridView's selection in step with a selection store looked up by TransferKey. When
 * the behavior is attached, the grid is pre-selected from the store, and each later selection
 * change writes the grid's SelectedItems back into it.
 */
using System.Collections.ObjectModel;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class GridTransferSelectionBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// Key passed to TransferSelectionManager; it must be set before attaching, because
        /// OnAttached reads the stored selection straight away.
        /// </summary>
        public string TransferKey { get; set; }

        protected override void OnAttached()
        {
            AssociatedObject.SelectionChanged += AssociatedObjectSelectionChanged;
            SetSelectedItems();
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= AssociatedObjectSelectionChanged;
            base.OnDetaching();
        }

        private void AssociatedObjectSelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The cast requires SelectedItems to be an ObservableCollection<object>, and the whole
            // collection is passed, not just the changed items.
            TransferSelectionManager.GetTransferSelectionManager(TransferKey)
                .SetSelection((ObservableCollection<object>)AssociatedObject.SelectedItems);
        }

        private void SetSelectedItems()
        {
            foreach (var item in TransferSelectionManager.GetTransferSelectionManager(TransferKey).GetSelection())
            {
                AssociatedObject.SelectedItems.Add(item);
            }
        }
    }
}
