using Telerik.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Threading;
using System;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Behavior for a <see cref="RadTreeView"/> that selects the first item in the tree once its root nodes are prepared
    /// </summary>
    public class SelectFirstBehavior : Behavior<RadTreeView>
    {
        /// <summary>
        /// Defaults to true, so both the expansion and the one-time selection happen unless a view
        /// turns this off.
        /// </summary>
        private bool _expandFirstItem = true;

        /// <summary>
        /// Gets or sets whether to expand the first top level item.
        /// </summary>
        /// <value>
        /// <c>true</c> to expand the first item; otherwise, <c>false</c>.
        /// </value>
        public bool ExpandFirstItem
        {
            get { return _expandFirstItem; }
            set { _expandFirstItem = value; }
        }

        /// <summary>
        /// Entry point for custom behavior at the time fo attachment.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // ItemPrepared fires per container as it is generated, so expansion happens when the
            // first root container exists rather than waiting for the whole tree.
            AssociatedObject.ItemPrepared += tree_ItemPrepared;
            AssociatedObject.RootNodesPrepared += AssociatedObject_RootNodesPrepared;
        }

        /// <summary>
        /// Entry point for custom behavior at the time of Detach.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.ItemPrepared -= tree_ItemPrepared;
            AssociatedObject.RootNodesPrepared -= AssociatedObject_RootNodesPrepared;
        }

        /// <summary>
        /// Handles any newly prepared items in the tree
        /// </summary>
        /// <param name="sender">The <see cref="RadTreeView" /> that owns the element</param>
        /// <param name="e">The event details, include the element itself and information about it</param>
        private void tree_ItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
        {
            var item = e.PreparedItem;
            // Only the first root item is expanded; deeper items and later roots with index 0 are
            // excluded by the level check.
            if (ExpandFirstItem && item.Level == 0 && item.Index == 0)
                item.IsExpanded = true;
        }

        /// <summary>
        /// Keeps the selection from being reset each time the root nodes are prepared again, for
        /// example after the items source changes.
        /// </summary>
        private bool _alreadyRanOnce = false;
        private void AssociatedObject_RootNodesPrepared(object obj, EventArgs arg)
        {
            var tree = (RadTreeView) obj;
            // The selection is tied to ExpandFirstItem, so turning expansion off also turns off
            // the first-item selection.
            if (ExpandFirstItem && !_alreadyRanOnce)
            {
                _alreadyRanOnce = true;
                // Deferred to Loaded priority so the items are in place before selecting; an empty
                // tree is left without a selection.
                tree.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (tree.Items.Count > 0)
                        tree.SelectedItem = tree.Items[0];
                }), DispatcherPriority.Loaded);
            }
        }
    }
}
