using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Behavior that attachs to selecting items in a listview for the sake of transferring the selection
    /// to another listview.  This is enabled with the <c>TransferKey</c> property.
    /// </summary>
    public class ListTransferSelectionBehavior : Behavior<ListView>
    {
        /// <summary>
        /// Gets or sets the key used to store the selection.
        /// </summary>
        public string TransferKey
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        /// <summary>
        /// Null means the behavior does nothing; views that share one key share one stored
        /// selection.
        /// </summary>
        private string _key = null;

        /// <summary>
        /// Entry point for custom behavior at the time fo attachment.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Selection is saved on every change and again on unload, and restored on load, so a
            // view created later with the same key starts with the saved items.
            AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
        }

        /// <summary>
        /// Entry point for custom behavior at the time of Detach.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            AssociatedObject.Unloaded -= AssociatedObject_Unloaded;
        }

        void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Without a key there is nowhere to store the selection, so the change is ignored.
            if (TransferKey == null)
                return;

            var listView = (ListView)sender;
            // The selection is copied, so later changes to the list's SelectedItems do not alter
            // what is stored.
            TransferSelectionManager.GetTransferSelectionManager(TransferKey).SetSelection(listView.SelectedItems.Cast<object>());
        }

        void AssociatedObject_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            RestoreSelection();
        }

        void AssociatedObject_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (TransferKey == null)
                return;

            var listView = (ListView)sender;
            // Saved again at unload so the stored selection matches the list's final state even
            // without a change event.
            TransferSelectionManager.GetTransferSelectionManager(TransferKey).SetSelection(listView.SelectedItems.Cast<object>());
        }

        private void RestoreSelection()
        {
            if (TransferKey == null)
                return;

            var listView = AssociatedObject;
            var selection = TransferSelectionManager.GetTransferSelectionManager(TransferKey).GetSelection();
            // An empty stored selection leaves the list's current selection as it is rather than
            // clearing it.
            if (selection == null || selection.Length == 0)
                return;

            // Cleared first so the result matches the stored set instead of adding to whatever was
            // already selected.
            listView.SelectedItems.Clear();

            foreach (var item in selection)
            {
                // Items are added by reference, so a stored object that is missing from this
                // list's items may not be selected.
                listView.SelectedItems.Add(item);
            }
        }
    }
}
