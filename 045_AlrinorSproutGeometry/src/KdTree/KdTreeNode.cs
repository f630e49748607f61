using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Geometry.KdTree
{
    /// <summary>
    /// A node in a KdTree
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class KdTreeNode<TKey, TValue>
    {
        /// <summary>
        /// Stores the point array as given, so later changes to that array show up in this node.
        /// </summary>
        internal KdTreeNode(TKey[] point, TValue value)
        {
            Point = point;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        /// <value>
        /// The point.
        /// </value>
        public TKey[] Point { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public TValue Value { get; set; }

        /// <summary>
        /// If this node does not have any childs its a leaf.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a leaf; otherwise, <c>false</c>.
        /// </value>
        public bool IsLeaf
        {
            get
            {
                return LeftChild == null && RightChild == null;
            }
        }

        /// <summary>
        /// Gets or sets the left child node.
        /// </summary>
        /// <value>
        /// The left child.
        /// </value>
        public KdTreeNode<TKey, TValue> LeftChild { get; private set; }

        /// <summary>
        /// Gets the parent node.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public KdTreeNode<TKey, TValue> Parent { get; private set; }

        /// <summary>
        /// Gets or sets the right child node.
        /// </summary>
        /// <value>
        /// The right child.
        /// </value>
        public KdTreeNode<TKey, TValue> RightChild { get; private set; }

        /// <summary>
        /// Indexer picks a child by comparison sign: above zero means right, zero or below means
        /// left, so equal keys always go left.
        /// </summary>
        internal KdTreeNode<TKey, TValue> this[int compare]
        {
            get
            {
                return compare > 0 ? RightChild : LeftChild;
            }
            set
            {
                if (compare > 0)
                    RightChild = value;
                else
                    LeftChild = value;

                // Setting a child also links its parent, so Detach can unlink it later; a null
                // value clears the slot and touches no parent.
                if (value != null)
                    value.Parent = this;
            }
        }

        /// <summary>
        /// Unlinks this node from its parent and returns true, keeping its own children; returns
        /// false for the root or when the parent no longer holds it.
        /// </summary>
        internal bool Detach()
        {
            if (Parent != null)
            {
                if (Parent.LeftChild == this)
                {
                    Parent.LeftChild = null;
                    Parent = null;
                    return true;
                }
                if (Parent.RightChild == this)
                {
                    Parent.RightChild = null;
                    Parent = null;
                    return true;
                }
            }
            return false;
        }
    }
}
