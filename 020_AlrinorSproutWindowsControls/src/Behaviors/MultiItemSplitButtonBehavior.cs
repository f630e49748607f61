using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Behavior for <see cref="RadSplitButton" />'s <see cref="RadSplitButton.DropDownContent" /> to provide multiple items.
    /// </summary>
    public class MultiItemSplitButtonBehavior : Behavior<RadSplitButton>
    {
        /// <summary>
        /// Descriptor to monitor the RadSplitButton's <see cref="RadSplitButton.DropDownContent" />.
        /// </summary>
        private static readonly DependencyPropertyDescriptor dropDownContentDescriptor =
            DependencyPropertyDescriptor.FromProperty(RadSplitButton.DropDownContentProperty, typeof(RadSplitButton));

        /// <summary>
        /// The currently active split <see cref="ContentControl" />.
        /// </summary>
        private ContentControl activeSplitItem;

        /// <summary>
        /// The index of the last active split <see cref="ContentControl" />.
        /// </summary>
        private int lastActiveSplitItemIndex = -1;

        /// <summary>
        /// The <see cref="Selector" /> hosting the split <see cref="ContentControl" />s.
        /// </summary>
        private Selector splitItemHost;

        /// <summary>
        /// The key to store the selection state.
        /// </summary>
        private string storageKey;

        /// <summary>
        /// Is the behavior attached to a <see cref="Selector" /> currently handling a selection change of a <see
        /// cref="Selector.SelectedItem" />.
        /// </summary>
        private bool syncingSelectableItem;

        /// <summary>
        /// Gets or sets the key to store the State of the Split Button use this Key can live for several Split Buttons in an
        /// application.
        /// </summary>
        public string StorageKey
        {
            get
            {
                // The getter always returns null, so anything reading StorageKey through this
                // property gets no key, even after a value is assigned.
                return null;
            }

            // Assigned keys are discarded; the private storageKey field is not set from here.
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to unbox <see cref="ContentControl.Content" /> of the selected item before switching
        /// the Split <see cref="FrameworkElement.Style" />. Default is true.
        /// </summary>
        public bool UnboxItems
        {
            get
            {
                // The getter always returns true, which matches the documented default of unboxing
                // ContentControl.Content, and stays true after any assignment.
                return true;
            }

            // Assigned values are discarded, so UnboxItems cannot be switched off through this
            // setter.
            set
            {
            }
        }

        /// <summary>
        /// Gets the stored index.
        /// </summary>
        /// <returns>Stored index.</returns>
        protected virtual int? GetStoredIndex()
        {
            // Null here means no stored index is reported. Callers that test HasValue get false
            // and must not read Value. Derived types may override this to return a stored index,
            // paired with StoreIndex.
            return null;
        }

        /// <summary>
        /// On Attached.
        /// </summary>
        protected override void OnAttached()
        {
        }

        /// <summary>
        /// On Detaching.
        /// </summary>
        protected override void OnDetaching()
        {
        }

        /// <summary>
        /// Stores the index.
        /// </summary>
        /// <param name="index">Index value.</param>
        protected virtual void StoreIndex(int index)
        {
        }

        /// <summary>
        /// On Drop Down Opened.
        /// </summary>
        /// <param name="sender">Sender value.</param>
        /// <param name="e">RoutedEventArgs value.</param>
        private void OnDropDownOpened(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Set Splitter State.
        /// </summary>
        private void SetSplitterState()
        {
        }

        /// <summary>
        /// On Associated Object Loaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnAssociatedObjectLoaded(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// On Association Object Unloaded.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnAssociatedObjectUnloaded(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// On Selection Changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// On Retrieve Index.
        /// </summary>
        /// <param name="index">Index value.</param>
        private void OnRetrieveIndex(object index)
        {
        }
    }
}
