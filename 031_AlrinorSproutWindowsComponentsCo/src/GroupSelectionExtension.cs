using System;
using Alrinor.Sprout.Dom.Imaging;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Represents an extension class exposed by the SelectionManager
    /// </summary>
    public sealed class GroupSelectionExtension
    {
        #region private fields
        private int _itemsCount;
        #endregion

        #region public properties
        /// <summary>
        /// The count of the items in the group
        /// </summary>
        public int ItemsCount
        {
            get { return _itemsCount; }
            set { _itemsCount = value; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Indicates if two instances of the GroupSelectionExtension are to be treated as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only the item count is compared, so any two groups with the same count are equal
            // whatever items they hold. Null or any other type is never equal.
            if (obj is GroupSelectionExtension)
            {
                return (this.ItemsCount == (obj as GroupSelectionExtension).ItemsCount);
            }
            return false;
        }

        /// <summary>
        /// Gets the HashCode of the GroupSelectionExtension instance
        /// </summary>
        public override int GetHashCode()
        {
            // The count itself is the hash, which keeps it consistent with Equals. For example, a
            // group of 5 items hashes to 5.
            return this.ItemsCount;
        }

        #endregion
    }
}
