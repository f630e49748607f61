namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    using System.Windows.Controls;
    using System.Windows.Interactivity;
    using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Behavior that prevents a <see cref="RadTreeView"/> from navigating away from a tree element that is not valid to a tree element that is valid.
    /// </summary>
    /// <remarks>
    /// The current Telerik implementation is a bit buggy, meaning this behavior will only handle single-selection.
    /// </remarks>
    internal class AvoidTreeErrorNavigationBehavior : Behavior<RadTreeView>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            // Subscribing to the preview event lets the change be cancelled before the tree
            // commits the new selection.
#if OTHER_DOMAIN_VERSION
            this.AssociatedObject.PreviewSelectionChanged += this.AssociatedObject_PreviewSelectionChanged;
#endif
        }

        protected override void OnDetaching()
        {
            // Unsubscribe so the detached tree no longer holds a reference to this behavior.
#if OTHER_DOMAIN_VERSION
            base.AssociatedObject.PreviewSelectionChanged -= this.AssociatedObject_PreviewSelectionChanged;
#endif

            base.OnDetaching();
        }

        private void AssociatedObject_PreviewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first removed and added items are checked, so only single selection is
            // handled.
            var removedItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] as PropertyChangedBaseWithErrorInfo : null;
            var addedItem = e.AddedItems.Count > 0 ? e.AddedItems[0] as PropertyChangedBaseWithErrorInfo : null;

            // Navigation is left alone when either side is empty or is not an error-info item.
            if (removedItem != null && addedItem != null)
            {
                // Moving between two entries with errors, or away from a valid entry, is still
                // allowed.
                if (removedItem.HasOwnOrChildErrors && !addedItem.HasOwnOrChildErrors)
                {
                    // Marking the event handled cancels the selection change.
                    e.Handled = true;
                }
            }
        }
    }
}
