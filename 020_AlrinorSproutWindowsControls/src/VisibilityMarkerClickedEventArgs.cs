namespace Alrinor.Sprout.Windows.Controls
{
    using System;

    /// <summary>
    /// The visibility marker clicked event args.
    /// </summary>
    public class VisibilityMarkerClickedEventArgs : EventArgs
    {
        /// <summary>
        /// The item.
        /// </summary>
        private readonly TreeViewItem item;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisibilityMarkerClickedEventArgs"/> class.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        internal VisibilityMarkerClickedEventArgs(TreeViewItem item)
        {
            // The item is stored as given and may be null. The constructor is internal, so only
            // this assembly can create these arguments.
            this.item = item;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        public TreeViewItem Item
        {
            get
            {
                return this.item;
            }
        }
    }
}
