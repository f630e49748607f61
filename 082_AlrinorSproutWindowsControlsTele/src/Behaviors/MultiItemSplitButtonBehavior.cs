/*
 * Turns a RadSplitButton whose drop-down content is a Selector into a pick-one button. The chosen
 * item is removed from the selector's Items and shown as the button's Content, and the item shown
 * before is put back at the index it came from. Choosing an item in the open drop-down closes it
 * and swaps the items. The drop-down content is watched so that a new selector is hooked and
 * initialised once ready, and subclasses can persist the chosen index through GetStoredIndex and
 * StoreIndex when StorageKey is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class MultiItemSplitButtonBehavior : Behavior<RadSplitButton>
    {
        private static readonly DependencyPropertyDescriptor dependencyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(RadSplitButton.DropDownContentProperty, typeof(RadSplitButton));

        /// <summary>
        /// ContentControl whose Content was moved onto the button when unboxing applied; the
        /// content is put back into it before it is reinserted.
        /// </summary>
        private ContentControl currentContainer;

        /// <summary>
        /// Index in the selector's Items at which the displayed item was removed, used to reinsert
        /// it at the same position.
        /// </summary>
        private int currentItemIndex;

        private Selector currentSelector;

        public string StorageKey { get; set; }

        /// <summary>
        /// When true, a ContentControl item has its Content shown on the button instead of the
        /// container itself.
        /// </summary>
        public bool UnboxItems { get; set; } = true;

        /// <summary>
        /// The default returns null, so the first item is shown unless a subclass overrides this;
        /// it is only called when StorageKey is not blank.
        /// </summary>
        protected virtual int? GetStoredIndex()
        {
            return null;
        }

        protected override void OnAttached()
        {
            dependencyPropertyDescriptor.AddValueChanged(AssociatedObject, OnDropDownContextChanged);
            AssociatedObject.DropDownOpening += AssociatedObjectDropDownOpening;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            dependencyPropertyDescriptor.RemoveValueChanged(AssociatedObject, OnDropDownContextChanged);
            AssociatedObject.DropDownOpening -= AssociatedObjectDropDownOpening;
            currentItemIndex = 0;
            currentContainer = null;
            if (currentSelector != null)
            {
                currentSelector.Initialized -= SelectorLoaded;
                currentSelector.SelectionChanged -= SelectorSelectionChanged;
                currentSelector = null;
            }

            base.OnDetaching();
        }

        protected virtual void StoreIndex(int index)
        {
        }

        private void AssociatedObjectDropDownOpening(object sender, System.Windows.RoutedEventArgs e)
        {
            // Clears the selection before opening, so the next pick raises SelectionChanged even
            // when it is the item selected last time.
            currentSelector.SelectedItem = null;
        }

        private void InitItems()
        {
            // The old content is dropped rather than reinserted, because it belonged to the
            // previously hooked selector.
            AssociatedObject.Content = null;
            currentItemIndex = 0;
            currentContainer = null;
            var index = 0;
            if (!string.IsNullOrWhiteSpace(StorageKey))
            {
                var storedIndex = GetStoredIndex();
                // A stored index is used only when it is below the item count. For example, a
                // stored 3 with 2 items falls back to index 0.
                if (storedIndex.HasValue && currentSelector.Items.Count > storedIndex)
                {
                    index = storedIndex.Value;
                }
            }

            if (currentSelector.Items.Count > 0)
            {
                SetItem(currentSelector.Items[index]);
            }
        }

        private void OnDropDownContextChanged(object sender, EventArgs e)
        {
            var ctx = AssociatedObject.DropDownContent;
            if (ctx == null)
            {
                if (currentSelector != null)
                {
                    currentSelector.SelectionChanged -= SelectorSelectionChanged;
                }

                return;
            }

            var selector = ctx as Selector; // ItemsControl Does not work because of selection changed are not bubbling
            if (selector == null)
            {
                throw new NotSupportedException("Drop down content must be a selector");
            }

            currentSelector = selector;
            selector.SelectionChanged += SelectorSelectionChanged;
            // If the selector is not yet initialised, InitItems waits for its Initialized event
            // instead of running now.
            if (selector.IsInitialized)
            {
                InitItems();
            }
            else
            {
                selector.Initialized += SelectorLoaded;
            }
        }

        private void SelectorLoaded(object sender, EventArgs e)
        {
            // Ignores Initialized raised by a selector that has since been replaced.
            if (!Equals(currentSelector, sender))
            {
                return;
            }

            currentSelector.Initialized -= SelectorLoaded;
            InitItems();
        }

        private void SelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only picks made in the open drop-down swap items. Because the button is closed
            // first, the selection changes caused by SetItem's Items edits reach this early
            // return.
            if (!AssociatedObject.IsOpen)
            {
                return;
            }

            AssociatedObject.IsOpen = false;
            if (e.AddedItems.Count > 0)
            {
                SetItem(e.AddedItems[0]);
            }
        }

        private void SetItem(object newItem)
        {
            // Puts the displayed item back: it goes into its container first if it was unboxed,
            // then in at its old index.
            if (AssociatedObject.Content != null)
            {
                var current = AssociatedObject.Content;
                var currentItem = current;
                AssociatedObject.Content = null;
                if (currentContainer != null)
                {
                    currentContainer.Content = current;
                    currentItem = currentContainer;
                    currentContainer = null;
                }

                currentSelector.Items.Insert(currentItemIndex, currentItem);
            }

            // The index is taken after the old item is reinserted, so it matches the current Items
            // order. Example: Items [A,C,D] with B shown from index 1; picking D reinserts B to
            // give [A,B,C,D], so the index is 3 and removing it leaves [A,B,C].
            var index = currentSelector.Items.IndexOf(newItem);
            var itemToSet = newItem;
            var container = newItem as ContentControl;
            if (UnboxItems && container != null)
            {
                itemToSet = container.Content;
                // The content is detached from its container before it becomes the button's
                // Content, because a WPF element can have only one logical parent.
                container.Content = null;
                currentContainer = container;
            }
            else
            {
                currentContainer = null;
            }

            AssociatedObject.Content = itemToSet;
            currentItemIndex = index;
            currentSelector.Items.RemoveAt(index);

            if (!string.IsNullOrWhiteSpace(StorageKey))
            {
                StoreIndex(index);
            }
        }
    }
}
