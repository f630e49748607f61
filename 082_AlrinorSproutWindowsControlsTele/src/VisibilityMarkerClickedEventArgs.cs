/*
 * Carries the tree item whose visibility marker was clicked; only this assembly can construct it.
 */
using System;

namespace Alrinor.Sprout.Windows.Controls.Telerik {
    public class VisibilityMarkerClickedEventArgs : EventArgs {
        internal VisibilityMarkerClickedEventArgs(TreeViewItem item) {
            Item = item;
        }

        public TreeViewItem Item { get; }
    }
}
