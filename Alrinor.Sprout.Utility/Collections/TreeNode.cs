namespace Alrinor.Sprout.Utility.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A node of a tree holding one value and an ordered list of child nodes.
    /// </summary>
    [Serializable]
    public sealed class TreeNode<T>
    {
        private readonly List<TreeNode<T>> children = new List<TreeNode<T>>();

        public TreeNode(T value)
        {
            this.Value = value;
        }

        public T Value { get; }

        public TreeNode<T> Parent { get; private set; }

        public IEnumerable<TreeNode<T>> Children => this.children;

        public bool IsLeaf => this.children.Count == 0;

        /// <summary>
        /// How many levels below this node its nearest leaf lies; 0 for a leaf.
        /// </summary>
        public int MinimalLeafDepth => this.IsLeaf ? 0 : 1 + this.children.Min(c => c.MinimalLeafDepth);

        public void AddChild(TreeNode<T> child)
        {
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child));
            }

            child.Parent = this;
            this.children.Add(child);
        }

        /// <summary>
        /// The values of this node and all its descendants, parents before their children.
        /// </summary>
        public IEnumerable<T> Flatten()
        {
            var stack = new Stack<TreeNode<T>>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node.Value;
                for (var i = node.children.Count - 1; i >= 0; i--)
                {
                    stack.Push(node.children[i]);
                }
            }
        }

        /// <summary>
        /// Visits this node (depth 0) and its descendants depth first, parents before their
        /// children. When the visitor returns false, the children of that node are skipped.
        /// </summary>
        public void TraverseDepth(Func<T, bool> visitor)
        {
            this.TraverseDepth((node, depth) => visitor(node.Value));
        }

        public void TraverseDepth(Func<TreeNode<T>, int, bool> visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException(nameof(visitor));
            }

            var stack = new Stack<KeyValuePair<TreeNode<T>, int>>();
            stack.Push(new KeyValuePair<TreeNode<T>, int>(this, 0));
            while (stack.Count > 0)
            {
                var entry = stack.Pop();
                if (!visitor(entry.Key, entry.Value))
                {
                    continue;
                }

                for (var i = entry.Key.children.Count - 1; i >= 0; i--)
                {
                    stack.Push(new KeyValuePair<TreeNode<T>, int>(entry.Key.children[i], entry.Value + 1));
                }
            }
        }

        /// <summary>
        /// Visits this node and its descendants level by level; a node whose visit returns false is not descended into.
        /// </summary>
        public void TraverseBreadth(Func<TreeNode<T>, bool> visitor)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException(nameof(visitor));
            }

            var queue = new Queue<TreeNode<T>>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                if (visitor(node))
                {
                    node.children.ForEach(queue.Enqueue);
                }
            }
        }
    }
}
